#!/usr/bin/env bash
# Builds everything and runs the xunit tests under mono, in a virtual display (Xvfb) since some
# tests open windows.
set -e
cd "$(dirname "$0")"
dotnet build Shotoku22.slnx
xvfb-run -a mono tests/bin/Debug/net48/runner/xunit.console.exe tests/bin/Debug/net48/Shotoku22.Tests.dll -noshadow
