#!/usr/bin/env bash
# 启动程序：数据库未运行时先启动，再用 Mono 运行 zenrara.exe
set -euo pipefail
cd "$(dirname "$0")/.."
bash db/server.sh start
exe=zenrara/bin/Debug/net48/zenrara.exe
[ -f "$exe" ] || dotnet build zenrara.slnx -nologo -v q
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
  pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1280x800x24 & sleep 1; }
fi
cd "$(dirname "$exe")"
MONO_IOMAP=all exec mono zenrara.exe
