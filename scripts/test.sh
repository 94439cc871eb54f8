#!/usr/bin/env bash
# 安装依赖、启动数据库、编译并在 Mono + Xvfb 下运行测试
set -euo pipefail
cd "$(dirname "$0")/.."
need=()
for p in mono-complete xvfb xauth mariadb-server fonts-wqy-zenhei libsqlite3-dev; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
bash db/server.sh start
dotnet build zenrara.slnx -c Debug -nologo -v q
runner=$(find "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')" -path '*xunit.runner.console/2.9.3/tools/net472/xunit.console.exe' | head -n 1)
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Debug/net48/zenrara.Tests.dll -parallel none "$@" | tee /tmp/zenrara-tests.log
rc=${PIPESTATUS[0]}
set -e
total=$(grep -oE 'Total: [0-9]+' /tmp/zenrara-tests.log | tail -n 1 | grep -oE '[0-9]+' || echo 0)
failed=$(grep -oE 'Failed: [0-9]+' /tmp/zenrara-tests.log | tail -n 1 | grep -oE '[0-9]+' || echo 0)
errors=$(grep -oE 'Errors: [0-9]+' /tmp/zenrara-tests.log | tail -n 1 | grep -oE '[0-9]+' || echo 0)
echo "$((total - failed)) passed, $((failed + errors)) failed"
exit "$rc"
