#!/usr/bin/env bash
# Installs what a new machine lacks, builds the program, its stand-ins and tests, and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  SUDO=$(command -v sudo || true)
  $SUDO apt-get update
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mono-complete xvfb
fi
dotnet build tests/zzEPG.Tests.csproj -nologo -v q
console=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# Each test class runs in a process of its own, as each start of the program does.
failed=0
for class in $(sed -n 's/^ *public class \([A-Za-z]*Tests\)\b.*/\1/p' tests/*.cs); do
  MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled xvfb-run -a mono "$console" tests/bin/Debug/net48/zzEPG.Tests.dll \
    -parallel none -noshadow -noappdomain -class "zzEPG.Tests.$class" || failed=1
done
exit $failed
