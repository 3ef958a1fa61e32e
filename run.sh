#!/usr/bin/env bash
# ./run.sh NAME [args]: builds if needed and starts NAME (a program or a library's example) under mono.
set -u
cd "$(dirname "$0")"
name=${1:?usage: ./run.sh DataManager|WELNOVAN|WbcsIFExample|... [args]}
shift
. ./scripts/setup.sh
proj=$(find . -name "$name.csproj" -not -path "./bin/*" | head -1)
[ -z "$proj" ] && { echo "no project named $name"; exit 1; }
# an incremental build: quick when nothing changed, and it catches changed libraries too
dotnet build "$proj" -nologo -v q -clp:ErrorsOnly >/dev/null || { dotnet build "$proj" -nologo -v q -clp:ErrorsOnly; exit 1; }
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "bin/$name.exe" "$@"
fi
exec mono "bin/$name.exe" "$@"
