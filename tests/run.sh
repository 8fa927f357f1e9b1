#!/usr/bin/env bash
# Builds and runs all tests, each test class in a test process of its own. Mono's drawing and X
# libraries are not safe for the thread that the splash screen starts beside the window's, and
# now and then a long test process dies inside them. A class whose
# process died (or hung) is run again, twice at most; a failed test is never run again.
# DISPLAY must name an X server.
set -u
cd "$(dirname "$0")/VALMEMEX.Tests" || exit 1
dotnet build --nologo -v q || exit 1
passed=0
failed=0
broken=0
for class in $(sed -n 's/^public class \([A-Za-z]*Tests\)$/\1/p' *.cs); do
	for try in 1 2 3; do
		out=$(timeout 300 dotnet test --no-build --filter "FullyQualifiedName~$class." 2>&1)
		if grep -qE "^(Passed|Failed)!" <<< "$out" && ! grep -q "Test Run Aborted" <<< "$out"; then
			break
		fi
		echo "$class: the test process died (run $try)"
		out=""
	done
	if [ -z "$out" ]; then
		broken=1
		continue
	fi
	grep -vE "^\s*$|^Test run for|^A total of|^\[xUnit.net [0-9:.]*\]   (Discover|Start|Finish)|xUnit.net VSTest Adapter" <<< "$out"
	passed=$((passed + $(sed -n 's/.*Passed: *\([0-9]*\),.*/\1/p' <<< "$out" | tail -n 1)))
	failed=$((failed + $(sed -n 's/.*Failed: *\([0-9]*\),.*/\1/p' <<< "$out" | tail -n 1)))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$broken" -eq 0 ]
