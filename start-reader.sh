#!/usr/bin/env bash
# Starts the Reader under Mono with the device stand-in (stubs/device.py) on a serial port name that
# Mono lists. PORT (default /dev/ttyUSB0) and CLOCK_OFFSET (seconds the device clock runs ahead of the
# PC clock, default 300, so the clock check asks to set it) may be set in the environment.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-/dev/ttyUSB0}
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
dotnet build TelnerenMeteoSF15Reader/src/TelnerenMeteoSF15Reader.csproj -nologo -v q
python3 stubs/device.py "$PORT" stubs/sample.txt "${CLOCK_OFFSET:-300}" &
device=$!
trap 'kill $device' EXIT
while [ ! -e "$PORT" ]; do sleep 0.1; done
cd TelnerenMeteoSF15Reader/src/bin/Debug/net48
LD_PRELOAD="$OLDPWD/stubs/ptyioctl.so" MONO_HELP_VIEWER=${MONO_HELP_VIEWER:-xchm} mono Telneren.Meteo.SF15.Reader.exe
