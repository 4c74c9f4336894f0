#!/usr/bin/env bash
# Lays the files the screens read at fixed Windows paths into working folder $1: under Mono a
# backslash is a plain file-name character, so "C:\AYURVEDAREPORTS\SETTING.ini" is one file there.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$1/VPP" "$1/COMPLAIN"
cp "$top/src/AYURVEDAREPORTS/SETTING.ini" "$1/C:\\AYURVEDAREPORTS\\SETTING.ini"
cp "$top/src/AYURVEDAREPORTS/whatsappimage.jpg" "$1/C:\\AYURVEDAREPORTS\\whatsappimage.jpg"
