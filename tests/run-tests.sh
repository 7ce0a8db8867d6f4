#!/usr/bin/env bash
# Runs each test in a test-host process of its own: the client keeps one session, one socket table, one
# chat window and one main window per process (singletons), so every test starts from a fresh process.
# Needs: the solution built (dotnet build HJLiveChat.sln), the stand-in server on 127.0.0.1:8080-8082,
# a display (DISPLAY or xvfb-run) and MONO_IOMAP=all.
cd "$(dirname "$0")/.."
project=tests/HJLiveChat.Tests/HJLiveChat.Tests.csproj
tests=$(dotnet test "$project" --no-build --list-tests 2>/dev/null | grep -oE "^ +HJLiveChat\.Tests\.[A-Za-z0-9_.]+$" | sed -E 's/^ +//' | sort -u)
passed=0; failed=0; failing=""
for test in $tests; do
  out=$(dotnet test "$project" --no-build --filter "FullyQualifiedName=$test" 2>&1)
  if echo "$out" | grep -qE "^Passed!.*Passed: +1,"; then
    passed=$((passed + 1)); echo "passed: $test"
  else
    failed=$((failed + 1)); failing="$failing $test"; echo "FAILED: $test"
    echo "$out" | grep -E "Error Message|Assert|Exception|^ +at HJ" -A1 | head -20
  fi
done
[ -n "$failing" ] && echo "failing:$failing"
echo "$passed passed, $failed failed"
[ "$failed" = "0" ] && [ "$passed" != "0" ]
