#!/usr/bin/env bash
# Builds the module, the stand-ins, the example and the tests, then runs every test under Mono on a virtual display,
# with the stand-in printer set up where it is missing.
set -e
cd "$(dirname "$0")"
./printer.sh
dotnet build example/Example.csproj -nologo -v q
dotnet build tests/Tests.csproj -nologo -v q
xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow
