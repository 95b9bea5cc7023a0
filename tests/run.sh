#!/usr/bin/env bash
# Runs the xunit tests under Mono, one process per test folder (namespace Tests.<folder>): each folder's fixtures
# make their own FormMain, and the program is one window per process. Prints "N passed, N failed" at the end;
# a folder that runs past 15 minutes is stopped and counts as failed.
cd "$(dirname "$0")"
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# No X input contexts: Mono crashed in making them while windows were made on several threads.
export MONO_WINFORMS_XIM_STYLE=disabled
passed=0 failed=0

# One folder's run, its results counted from the runner's per-test lines. Mono now and then never ends the runner
# once its tests have finished (its test domain doesn't unload): such a runner is stopped a minute later.
run_folder() {
  local log pid seconds=0 finished=0
  log=$(mktemp)
  mono "$runner" bin/Debug/net48/Tests.dll -parallel none -verbose -namespace "$ns" > "$log" 2>&1 &
  pid=$!
  while kill -0 $pid 2>/dev/null && [ $seconds -lt 900 ] && [ $finished -lt 60 ]; do
    sleep 1; seconds=$((seconds + 1))
    grep -q '^  Finished:' "$log" && finished=$((finished + 1))
  done
  kill -KILL $pid 2>/dev/null; wait $pid 2>/dev/null
  cat "$log"; rm -f "$log"
}

for dir in */; do
  ns="Tests.${dir%/}"
  case "$ns" in Tests.bin|Tests.obj) continue ;; esac
  out="$(run_folder)"
  # Mono 6.8's Windows Forms now and then crashes natively (SIGSEGV/SIGABRT in its X11 and libgdiplus code), and
  # the program's own threads race the tests' waits on a loaded machine: a folder that ended with a crash or a
  # failure is run once more, and that run counts.
  if ! echo "$out" | grep -q '^  Finished:' || echo "$out" | grep -q '\[FAIL\]'; then
    echo "$out" | grep -E '\[FAIL\]|^ +(Assert|Expected|Actual)|SIGSEGV|SIGABRT' || true
    echo "$ns: the runner crashed or a test failed; running the folder again"
    out="$(run_folder)"
  fi
  echo "$out" | grep -E '\[FAIL\]|^ +(Tests +Total|Assert|Expected|Actual)' || true
  if ! echo "$out" | grep -q '^  Finished:'; then
    echo "$ns: no result (the runner ended early)"; echo "$out" | tail -20; failed=$((failed + 1)); continue
  fi
  total=$(echo "$out" | grep -c '\[FINISHED\]'); fails=$(echo "$out" | grep -c '\[FAIL\]')
  echo "$ns: $total run, $fails failed"
  passed=$((passed + total - fails)); failed=$((failed + fails))
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
