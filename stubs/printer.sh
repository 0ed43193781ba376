#!/bin/sh
# Stand-in for a real printer: CUPS with cups-pdf as the default printer "PDF", which writes each
# printed page to a PDF file in ~/PDF. Starts cupsd and adds the printer when they are not there.
running() { LC_ALL=C lpstat -r 2>/dev/null | grep -q "is running"; }
running || cupsd
for i in 1 2 3 4 5 6 7 8 9 10; do running && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
LC_ALL=C lpstat -d 2>/dev/null | grep -q ": PDF$" || lpadmin -d PDF
