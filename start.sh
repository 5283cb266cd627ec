#!/usr/bin/env bash
# Starts Shotoku22.exe under mono. Needs a display (DISPLAY), for example: xvfb-run -a ./start.sh
# Print preview under mono needs a printer: when none is set up, the stand-in (CUPS with a
# cups-pdf printer named PDF) is brought up first. Builds first when the program is missing.
set -e
here=$(cd "$(dirname "$0")" && pwd)
exe="$here/Hand.Fendevio.Shotoku22/bin/Debug/net48/Shotoku22.exe"
[ -f "$exe" ] || dotnet build "$here/Shotoku22.slnx" >/dev/null
if ! lpstat -d 2>/dev/null | grep -q PDF; then
    pgrep -x cupsd >/dev/null || cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
    lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd -E
    lpadmin -d PDF
fi
cd "$(dirname "$exe")"
exec mono Shotoku22.exe "$@"
