#!/usr/bin/env bash
# Builds every project of Program.slnx and runs all tests under Mono (inside xvfb-run, for WinForms),
# one at a time: Mono's WinForms/GDI+ is not safe for forms created on parallel threads.
# Usage: ./test.sh        (needs the .NET SDK, mono-devel, xvfb and xauth; see README.md)
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Program.slnx -c Release -nologo -v minimal
packages="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')"
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -rf tests/results && mkdir -p tests/results
xvfb-run -a mono "$runner" tests/Product.Tests/bin/Release/Talrovel.Tests.dll \
    -noshadow -parallel none -xml tests/results/Talrovel.Tests.xml "$@"
