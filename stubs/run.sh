#!/usr/bin/env bash
# Starts the program against the stand-in meter (fluke.sh), not a part of the program.
# Builds the two serial stand-ins when missing, puts fluke.sh on the far end of a pseudo-terminal that
# socat makes, prints that port's path (type it in Arquivo > Configuração Serial), starts the program
# through serialevents.exe with modemlines.so preloaded, and stops socat when the program exits.
# Usage: bash stubs/run.sh MODEL [FIRST STEP]   (defaults 1.000 and 0.010); build the program first.
set -eu
cd "$(dirname "$0")/.."
modelo=${1:?usage: run.sh MODEL [FIRST STEP]}
saida=stubs/bin
programa=src/bin/Debug/net48
mkdir -p "$saida"
[ -f "$saida/modemlines.so" ] || gcc -shared -fPIC -o "$saida/modemlines.so" stubs/modemlines.c -ldl
[ -f "$saida/serialevents.exe" ] || mcs -r:System.Windows.Forms -out:"$saida/serialevents.exe" stubs/serialevents.cs
porta=$(mktemp -u /tmp/fluke-XXXXXX)
socat pty,raw,echo=0,link="$porta" EXEC:"bash stubs/fluke.sh $modelo ${2:-1.000} ${3:-0.010}" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null' EXIT
while [ ! -e "$porta" ]; do sleep 0.1; done
echo "porta do multimetro: $porta"
LD_PRELOAD="$PWD/$saida/modemlines.so" MONO_PATH="$programa" mono "$saida/serialevents.exe" "$programa/densi_tensao1.exe"
