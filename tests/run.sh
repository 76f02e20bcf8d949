#!/usr/bin/env bash
# Runs every test of the project under Mono inside a virtual display.
set -eu
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export PATH="$PWD/stubs/expand:$PATH"
runner=$(ls -d "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
# The run's temporary files, its home (where Mono keeps the user's registry, so the preferences) and
# its CurrentUser\My store (with the test certificate and its private key) live in a folder of the
# run's own, removed at the end.
work="$(mktemp -d)"
trap 'rm -rf "$work"' EXIT
export TMPDIR="$work" HOME="$work" XDG_CONFIG_HOME="$work/config"
certmgr -add -c My tests/Framework/data/signer.cer >/dev/null </dev/null
certmgr -importKey -c -p test My tests/Framework/data/signer.pfx >/dev/null </dev/null
xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -noshadow -parallel none "$@"
