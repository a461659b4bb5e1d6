#!/usr/bin/env bash
# Builds every project of the solution and runs all the tests under Mono inside a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TreNotes.sln -nologo -v quiet
export MONO_IOMAP=all
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
xvfb-run -a mono "$runner" --noresult --inprocess tests/TreNotes.Tests/bin/Debug/TreNotes.Tests.dll "$@"
