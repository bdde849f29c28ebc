#!/usr/bin/env bash
# Runs each test class in a test process of its own: the program's state (settings, session, port, open
# forms) is one per process, as one start of the program, so each part's tests start it afresh.
# Prints "N passed, N failed" at the end; exits non-zero when a test failed or a run broke off.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
passed=0; failed=0; status=0
for file in tests/*Tests.cs; do
  class=$(basename "$file" .cs)
  out=$(xvfb-run -a dotnet test tests/Tests.csproj --no-build --blame-hang --blame-hang-timeout 5m \
        --filter "FullyQualifiedName~Selrinia.Tests.$class." 2>&1) || status=1
  echo "$out" | grep -E "^\s+Failed |Error Message|^\s{3}\S|Passed!|Failed!|aborted|Aborted" | head -60
  summary=$(echo "$out" | grep -Eo 'Failed: +[0-9]+, Passed: +[0-9]+' | tail -1)
  if [ -z "$summary" ]; then echo "$class: the run broke off"; status=1; continue; fi
  failed=$((failed + $(echo "$summary" | sed -E 's/Failed: +([0-9]+).*/\1/')))
  passed=$((passed + $(echo "$summary" | sed -E 's/.*Passed: +([0-9]+)/\1/')))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] || status=1
exit $status
