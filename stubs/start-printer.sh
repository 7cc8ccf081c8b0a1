#!/bin/sh
# Stand-in for the shop's printer: CUPS with a cups-pdf queue named PDF as the default printer, so
# System.Drawing.Printing's PrintDocument.Print() under Mono prints each page to a PDF file in the
# printing user's ~/PDF (cups-pdf's "Out ${HOME}/PDF"). Starts cupsd if it is not running and adds
# the queue if it is missing; safe to run again. Run as root (no systemd needed).
set -e

if ! pgrep -x cupsd >/dev/null; then
	cupsd
fi
i=0
until lpstat -r 2>/dev/null | grep -q "is running"; do
	i=$((i + 1))
	[ "$i" -le 50 ] || { echo "cupsd did not start" >&2; exit 1; }
	sleep 0.2
done

if ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
fi
if [ "$(lpstat -d 2>/dev/null)" != "system default destination: PDF" ]; then
	lpadmin -d PDF
fi
