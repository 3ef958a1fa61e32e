# Sourced by test.sh and run.sh: installs what a fresh Debian machine lacks, sets up Mono.
need=()
command -v mono >/dev/null 2>&1 || need+=(mono-complete)
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/x86_64-linux-gnu/libgdiplus.so.0 ] || need+=(libgdiplus)
command -v xvfb-run >/dev/null 2>&1 || need+=(xvfb)
command -v xauth >/dev/null 2>&1 || need+=(xauth)
if [ ${#need[@]} -gt 0 ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q >/dev/null && apt-get install -y -q "${need[@]}" >/dev/null || { echo "could not install ${need[*]}"; exit 1; }
fi
export MONO_IOMAP=all
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
