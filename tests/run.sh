#!/usr/bin/env bash
# Runs the xunit tests under Mono, one process per test folder (namespace Tests.<folder>): each folder's fixtures
# make their own FormMain, and the program is one window per process. Prints "N passed, N failed" at the end;
# a folder that runs past 15 minutes is stopped and counts as failed.
cd "$(dirname "$0")"
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
passed=0 failed=0 rc=0
for dir in */; do
  ns="Tests.${dir%/}"
  case "$ns" in Tests.bin|Tests.obj) continue ;; esac
  out="$(timeout 900 mono "$runner" bin/Debug/net48/Tests.dll -parallel none -namespace "$ns" 2>&1)"; status=$?
  # Mono 6.8's libgdiplus now and then crashes natively (SIGSEGV/SIGABRT in its font and X11 drawing code):
  # a folder whose runner ended with no result is run once more.
  if ! echo "$out" | grep -q 'Total:'; then
    echo "$ns: the runner ended early; running the folder again"
    out="$(timeout 900 mono "$runner" bin/Debug/net48/Tests.dll -parallel none -namespace "$ns" 2>&1)"; status=$?
  fi
  [ $status = 0 ] || rc=1
  echo "$out" | grep -E '\[FAIL\]|^ +(Tests +Total|Assert|Expected|Actual)' || true
  total=$(echo "$out" | sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p')
  [ -n "$total" ] || { echo "$ns: no result (the runner ended early)"; echo "$out" | tail -20; rc=1; continue; }
  set -- $total
  passed=$((passed + $1 - $2 - $3)); failed=$((failed + $2 + $3))
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] && exit $rc || exit 1
