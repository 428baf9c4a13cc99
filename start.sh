#!/usr/bin/env bash
# Builds zzEPG (incrementally), starts the web-site stand-in on 127.0.0.1 and starts the program under Mono.
# SITE_DATA: the stand-in's data folder (default ./site-data); SITE_PORT: its port (default 8099).
set -euo pipefail
cd "$(dirname "$0")"
out=src/bin/Debug/net48
dotnet build src/zzEPG.csproj -nologo -v q
data=${SITE_DATA:-$PWD/site-data}; port=${SITE_PORT:-8099}
mkdir -p "$data/listings"
python3 stubs/site/site.py --port "$port" --data "$data" &
site=$!
trap 'kill $site' EXIT
export http_proxy=http://127.0.0.1:$port MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled PATH=$PWD/stubs/shutdown:$PATH
cd "$out"
if [ -n "${DISPLAY:-}" ]; then mono zzEPG.exe "$@"; else xvfb-run -a mono zzEPG.exe "$@"; fi
