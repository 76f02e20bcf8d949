#!/usr/bin/env bash
# Runs every test of the project under Mono inside a virtual display.
set -eu
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export PATH="$PWD/stubs/expand:$PATH"
# The test certificate (with its private key) goes into a CurrentUser\My store of this run's own.
export XDG_CONFIG_HOME="$(mktemp -d)"
certmgr -add -c My tests/Framework/data/signer.cer >/dev/null </dev/null
certmgr -importKey -c -p test My tests/Framework/data/signer.pfx >/dev/null </dev/null
runner=$(ls -d "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
exec xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -noshadow -parallel none "$@"
