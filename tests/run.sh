#!/usr/bin/env bash
# Runs every test of the project under Mono inside a virtual display.
set -eu
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export PATH="$PWD/stubs/expand:$PATH"
runner=$(ls -d "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
exec xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -parallel none "$@"
