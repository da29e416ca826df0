#!/bin/bash
# Builds everything and runs all tests under Xvfb, with the serial stand-in's ioctl library
# preloaded; exits non-zero when the build or any test fails.
set -e
cd "$(dirname "$0")/.."
dotnet build testgraphcontrol.sln -nologo -v q
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
xvfb-run -a -s "-screen 0 1600x1200x24" env LD_PRELOAD="$PWD/stubs/bin/Debug/net48/ptyioctl.so" \
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/tests.dll -noshadow "$@"
