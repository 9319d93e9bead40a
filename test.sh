#!/usr/bin/env bash
# Builds everything into bin/ and runs the tests under Xvfb with Mono, with a HOME of their own so
# that Mono's registry starts empty.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/dalnoVio.Tests -nologo -v q --disable-build-servers
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)
HOME=$(mktemp -d) timeout 1200 xvfb-run -a mono "$runner" bin/dalnoVio.Tests.dll -parallel none -noshadow "$@"
