-- Stand-in for the energy monitor's logging software: it writes the SQLite file that EleCon reads.
-- Usage: sqlite3 energy.db < stubs/energy_monitor.sql
-- Two sensors, one reading a minute over the three days up to the current local minute.
CREATE TABLE energy_param (key TEXT PRIMARY KEY, value TEXT);
INSERT INTO energy_param VALUES ('first_run', '0'), ('supply_voltage', '100'), ('ghg_factor', '500'), ('currency_symbol', '¥');

CREATE TABLE energy_sensor (addr INTEGER PRIMARY KEY, name TEXT, model INTEGER, tariff_uid TEXT);
INSERT INTO energy_sensor VALUES (1001, 'リビング', 1, ''), (1002, 'キッチン', 1, '');

-- ch1_amps_avg is stored per second (EleCon charts it × 60), ch1_kw_avg in W (× 0.001), at 100 V.
CREATE TABLE energy_history (addr INTEGER, dt TEXT, ch1_amps_avg REAL, ch1_kw_avg REAL, cost REAL);
WITH RECURSIVE minute(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM minute WHERE n < 3 * 24 * 60 - 1),
reading AS (
  SELECT addr, n, (addr - 1000) * (1 + abs(n % 120 - 60) / 10.0) AS amps
  FROM minute, energy_sensor
)
INSERT INTO energy_history (addr, dt, ch1_amps_avg, ch1_kw_avg, cost)
SELECT addr,
       datetime(strftime('%Y-%m-%d %H:%M:00', 'now', 'localtime'), '-' || n || ' minutes'),
       amps / 60.0,
       amps * 100.0,
       amps * 100.0 / 1000.0 / 60.0 * 27
FROM reading ORDER BY n DESC, addr;
