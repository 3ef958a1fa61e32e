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
# Printing goes to a PDF printer (cups-pdf) standing in for a real device; Mono's PrintDocument
# needs one, or it throws InvalidPrinterException.
command -v cupsd >/dev/null 2>&1 && [ -d /usr/lib/cups/backend ] && [ -e /usr/lib/cups/backend/cups-pdf ] || {
    export DEBIAN_FRONTEND=noninteractive
    { apt-get update -q && apt-get install -y -q cups printer-driver-cups-pdf; } >/dev/null 2>&1 || echo "could not install cups"
}
if command -v cupsd >/dev/null 2>&1; then
    lpstat -r 2>/dev/null | grep -q "is running" || { cupsd; for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done; }
    lpstat -v 2>/dev/null | grep -q . || { lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null \
        || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd; lpadmin -d PDF; }
fi
