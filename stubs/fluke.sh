#!/usr/bin/env bash
# Stand-in for the multimeter (a device these machines lack), not the device's own firmware.
# Reads requests ending in '\r' on stdin and answers on stdout as Form1's parser reads them:
#   ID -> "0\rFLUKE <model>,stand-in\r"   QM -> "0\r<reading line>\r"   SF 14 -> "0\r"   else -> "1\r"
# The reading line is "QM,<volts> VDC" for model 189 and "<volts>,VDC" for any other model.
# Usage: fluke.sh MODEL FIRST STEP; each QM answers the next value of the ramp FIRST + n*STEP.
modelo=${1:?usage: fluke.sh MODEL FIRST STEP}
primeiro=${2:-1.000}
passo=${3:-0.010}
n=0
while IFS= read -r -d $'\r' pedido; do
  case "$pedido" in
    ID) printf '0\rFLUKE %s,stand-in\r' "$modelo" ;;
    QM)
      volts=$(LC_ALL=C awk -v p="$primeiro" -v s="$passo" -v n="$n" 'BEGIN { printf "%.3f", p + n * s }')
      n=$((n + 1))
      if [ "$modelo" = 189 ]; then printf '0\rQM,%s VDC\r' "$volts"; else printf '0\r%s,VDC\r' "$volts"; fi ;;
    "SF 14") printf '0\r' ;;
    *) printf '1\r' ;;
  esac
done
