#!/usr/bin/env bash
# The start command: builds the program, starts the stand-ins (stubs/start.sh, with the sample
# data), lays SETTING.ini and the WhatsApp picture into the working folder run/ under the names
# the code reads (under Mono "C:\AYURVEDAREPORTS\SETTING.ini" is a plain file name), and opens
# LOGIN on the current display, or under Xvfb when there is none.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
dotnet build -v q -nologo "$top/src/AYURVEDA.csproj" -o "$top/run/app" >/dev/null
bash "$top/stubs/start.sh" --sample
"$top/stubs/workdir.sh" "$top/run"
cd "$top/run"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$top/run/app/AYURVEDA.exe"
else
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$top/run/app/AYURVEDA.exe"
fi
