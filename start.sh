#!/bin/bash
# Starts the program on the serial stand-in: socat makes a pseudo-terminal pair, one end linked
# as /dev/ttyUSB0 and the other joined to stubs/VC1FlashStub.exe, which answers from the flash
# image given as $1 (an erased flash when none is given). socat and the stand-in stop when the
# program exits.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$here/testgraphcontrol.sln" -nologo -v q
stubs="$here/stubs/bin/Debug/net48"
image="${1:+ $(realpath "$1")}"
socat pty,raw,echo=0,link=/dev/ttyUSB0 EXEC:"mono $stubs/VC1FlashStub.exe$image" &
socatpid=$!
trap 'kill $socatpid 2>/dev/null' EXIT
while [ ! -e /dev/ttyUSB0 ]; do sleep 0.1; done
LD_PRELOAD="$stubs/ptyioctl.so" mono "$here/002_testgraphcontrol/bin/Debug/net48/testgraphcontrol.exe" /dev/ttyUSB0 115200
