#!/bin/sh
# Stands in for the SQL Server instance and the Access file slhy_config.mdb: starts a MariaDB
# (Debian's mariadbd) on 127.0.0.1:${HY_DB_PORT:-3307} with its data in <repo>/.db, and on a new
# data folder creates the user ${HY_DB_USER:-hy}, the databases slhy, slhy_config and master, and
# loads 会员管理系统/schema.sql + seed.sql (slhy) and 会员管理系统/config.sql (slhy_config).
# Also starts the printer stand-in (stubs/start-printer.sh).
# Does nothing when a server already answers on that port. Returns once the server answers.
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
port=${HY_DB_PORT:-3307}
user=${HY_DB_USER:-hy}
db=$repo/.db
me=$(id -un)

# The printer stand-in (CUPS with a PDF queue) comes up with the database.
"$repo/stubs/start-printer.sh"

if mariadb-admin --no-defaults --protocol=tcp -h127.0.0.1 -P"$port" -u"$user" ping >/dev/null 2>&1; then
	exit 0
fi

mkdir -p "$db"
if [ ! -d "$db/data/mysql" ]; then
	rm -f "$db/initialized"
	mariadb-install-db --no-defaults --user="$me" --datadir="$db/data" \
		--auth-root-authentication-method=normal --skip-test-db >"$db/install.log" 2>&1
fi

# T-SQL reads a backslash in a string literally, so NO_BACKSLASH_ESCAPES; otherwise MariaDB's strict default.
setsid mariadbd --no-defaults --user="$me" --datadir="$db/data" --port="$port" --bind-address=127.0.0.1 \
	--socket="$db/mysqld.sock" --pid-file="$db/mysqld.pid" --log-error="$db/error.log" \
	--character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
	--sql-mode=STRICT_TRANS_TABLES,ERROR_FOR_DIVISION_BY_ZERO,NO_ENGINE_SUBSTITUTION,NO_BACKSLASH_ESCAPES \
	</dev/null >/dev/null 2>&1 &

root="mariadb --no-defaults --socket=$db/mysqld.sock -uroot --default-character-set=utf8mb4"
i=0
until $root -e 'SELECT 1' >/dev/null 2>&1; do
	i=$((i+1))
	if [ $i -gt 120 ]; then
		echo "MariaDB did not start; see $db/error.log" >&2
		tail -n 20 "$db/error.log" >&2 || true
		exit 1
	fi
	sleep 0.5
done

if [ ! -f "$db/initialized" ]; then
	$root <<EOF
CREATE USER IF NOT EXISTS '$user'@'127.0.0.1';
CREATE USER IF NOT EXISTS '$user'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO '$user'@'127.0.0.1' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO '$user'@'localhost' WITH GRANT OPTION;
DROP DATABASE IF EXISTS slhy;
DROP DATABASE IF EXISTS slhy_config;
DROP DATABASE IF EXISTS master;
CREATE DATABASE slhy CHARACTER SET utf8mb4;
CREATE DATABASE slhy_config CHARACTER SET utf8mb4;
CREATE DATABASE master CHARACTER SET utf8mb4;
EOF
	for f in schema.sql seed.sql; do
		if [ -f "$repo/会员管理系统/$f" ]; then $root slhy <"$repo/会员管理系统/$f"; fi
	done
	if [ -f "$repo/会员管理系统/config.sql" ]; then $root slhy_config <"$repo/会员管理系统/config.sql"; fi
	touch "$db/initialized"
fi
