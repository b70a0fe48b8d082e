#!/usr/bin/env bash
# The stand-in device: a CUPS PDF printer named PDF as the default printer (for the page setup dialog).
# Starts the CUPS scheduler and adds and selects the printer, each only where it is missing.
set -e
pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
[ "$(lpstat -d 2>/dev/null)" = "system default destination: PDF" ] || lpadmin -d PDF
