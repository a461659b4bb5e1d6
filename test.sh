#!/usr/bin/env bash
# Builds every project of the solution and runs all the tests under Mono inside a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TreNotes.sln -nologo -v quiet
export MONO_IOMAP=all
cd tests/TreNotes.Tests/bin/Debug
xvfb-run -a mono nunit3-console.exe --noresult --inprocess TreNotes.Tests.dll "$@"
