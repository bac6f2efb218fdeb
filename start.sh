#!/usr/bin/env bash
# Builds if needed and starts the program under Mono. Without a display: xvfb-run -a bash start.sh
set -euo pipefail
cd "$(dirname "$0")"
exe=bin/Debug/net48/App.exe
if [ ! -f "$exe" ] || [ -n "$(find App.csproj src lan config res stubs -newer "$exe" -type f -not -path '*/obj/*' -not -path '*/bin/Debug/*' | head -1)" ]; then
  dotnet build App.csproj -nologo -v q
fi
# The Windows directory the program works on (System32, its DLLs and logs); an existing windir is kept.
export windir="${windir:-$HOME/.local/share/windows}"
mkdir -p "$windir/System32"
# Windows sets SystemRoot beside windir; service paths such as %SystemRoot%\System32\... expand with it.
export SystemRoot="${SystemRoot:-$windir}"
# The user's own temp folder, which the junk cleaner cleans (Windows keeps it under local app data);
# an existing TMPDIR is kept.
export TMPDIR="${TMPDIR:-$HOME/.local/share/Temp}"
mkdir -p "$TMPDIR"
export MONO_IOMAP=all
export PATH="$PWD/stubs/bin:$PATH"
exec mono "$exe" "$@"
