#!/bin/bash
# Builds and starts the program under Mono with the stand-ins of stubs/: an Xvfb display when
# none is set, the browser stand-in on PATH, the Run key in Mono's registry and the example
# device files unless DIRECTINPUT_DEVICES / XINPUT_DEVICES name others.
here=$(cd "$(dirname "$0")" && pwd)
dotnet build -v q --nologo "$here/src/VelsaLin.csproj" >/dev/null || exit 1
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 2; }
fi
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
export MONO_IOMAP=all PATH="$here/stubs/bin:$here/stubs/bin/pages:$PATH"
export DIRECTINPUT_DEVICES=${DIRECTINPUT_DEVICES:-$here/stubs/devices/directinput.txt}
export XINPUT_DEVICES=${XINPUT_DEVICES:-$here/stubs/devices/xinput.txt}
# Mono lists another Mono process under the runtime's file name, so the program runs through a
# copy of the runtime named after it: the single-instance check looks processes up by name.
out="$here/src/bin/Debug/net48"
cp -u "$(readlink -f "$(command -v mono)")" "$out/VelsaLin"
exec "$out/VelsaLin" "$out/VelsaLin.exe" "$@"
