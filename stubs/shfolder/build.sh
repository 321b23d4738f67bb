#!/bin/sh
# Builds the shfolder.dll stand-in as <folder>/libshfolder.so (folder: first argument, default
# this one). Put it beside Shortcut.exe: Mono probes there for "shfolder.dll" as libshfolder.so.
set -e
gcc -shared -fPIC -o "${1:-$(dirname "$0")}/libshfolder.so" "$(dirname "$0")/shfolder.c"
