#!/usr/bin/env bash
# 启动学生成绩网站（start）或在新装载的数据库上跑测试（test）。
# 缺少的软件先用 apt-get 安装；MariaDB 数据放在 db/data，运行文件和日志放在 run/。
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
cd "$ROOT"
MODE=${1:-start}
RUN=$ROOT/run
DATA=$ROOT/db/data
SOCK=$RUN/mysqld.sock

need=()
command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
command -v mcs >/dev/null || need+=(mono-mcs)
command -v nginx >/dev/null || need+=(nginx)
command -v mariadbd >/dev/null || need+=(mariadb-server)
command -v curl >/dev/null || need+=(curl)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi

mkdir -p "$RUN"
if [ ! -d "$DATA/mysql" ]; then
  mariadb-install-db --no-defaults --datadir="$DATA" --user=root --lower-case-table-names=1 >"$RUN/mariadb-install.log"
fi
mariadbd --no-defaults --datadir="$DATA" --user=root --bind-address=127.0.0.1 --port=3306 \
  --socket="$SOCK" --pid-file="$RUN/mariadbd.pid" --lower-case-table-names=1 >"$RUN/mariadb.log" 2>&1 &
PIDS=($!)
stop() { kill "${PIDS[@]}" 2>/dev/null || true; }
[ "$MODE" = test ] && trap stop EXIT
for _ in $(seq 60); do mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
if [ "$MODE" = test ] || [ -z "$(mariadb --socket="$SOCK" -uroot -N -e "SHOW DATABASES LIKE 'xscj'")" ]; then
  mariadb --socket="$SOCK" -uroot <db/xscj.sql
fi

dotnet build src/xscj_sql.csproj -nologo -v q
fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:9000 >"$RUN/fastcgi.log" 2>&1 &
PIDS+=($!)
nginx -p "$ROOT/" -c nginx.conf -e run/nginx-error.log -g 'daemon off;' >"$RUN/nginx.log" 2>&1 &
PIDS+=($!)
echo "${PIDS[*]}" >"$RUN/pids"
for _ in $(seq 120); do
  [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/StuCJ.aspx)" = 200 ] && break; sleep 1
done

if [ "$MODE" = test ]; then
  dotnet test tests
else
  echo "学生成绩网站: http://127.0.0.1:8080/StuInfo.aspx  (停止: kill \$(cat run/pids))"
fi
