#!/usr/bin/env bash
# Starts imoCommander with everything it needs: MariaDB with its data, the listing service
# stand-in, then the program under Mono (on $DISPLAY, or on a virtual screen when there is none).
set -euo pipefail
cd "$(dirname "$0")"
bash scripts/prepare.sh
cd jalreLin/bin/Release/net48
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono jalreLin.exe; else exec xvfb-run -a -s "-screen 0 1600x1000x24" mono jalreLin.exe; fi
