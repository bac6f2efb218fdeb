#!/usr/bin/env bash
# Restores, builds everything and runs the tests under Xvfb with a registry and a home of their own.
# Ends with "N passed, N failed" and exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q -c Debug
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
# The runner runs the panels' worker threads; as App.config does for the program, an error on one of
# them ends that thread (and so fails its test) instead of the whole run.
cp -r "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" "$work/runner"
sed -i 's|<runtime>|<runtime><legacyUnhandledExceptionPolicy enabled="1" />|' "$work/runner/xunit.console.exe.config"
runner=$work/runner/xunit.console.exe
mkdir -p "$work/home" "$work/registry" "$work/tmp"
results=$PWD/tests/bin/TestResults.xml
rm -f "$results"
rc=0
env HOME="$work/home" MONO_REGISTRY_PATH="$work/registry" TMPDIR="$work/tmp" MONO_IOMAP=all \
    PATH="$PWD/stubs/bin:$PATH" \
    xvfb-run -a -s "-screen 0 1024x768x24" \
    mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none -noappdomain -xml "$results" || rc=$?
line=$(grep -o '<assembly [^>]*>' "$results" 2>/dev/null | head -1)
passed=$(sed -n 's/.* passed="\([0-9]*\)".*/\1/p' <<<"$line")
failed=$(sed -n 's/.* failed="\([0-9]*\)".*/\1/p' <<<"$line")
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${failed:-1}" -eq 0 ]
