#!/usr/bin/env bash
# Builds every part: the solution, then the stand-ins in stubs/ that the programs load or start.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TVitcher.slnx -nologo -v q
# the stand-in T2V engine, next to every program that loads T2VCore.dll
gcc -shared -fPIC -O2 -Wall -o stubs/t2v/libT2vCoreEngineAPI.so stubs/t2v/t2v_stub.c -lpthread
find . -path '*/bin/*' -name T2VCore.dll -execdir cp "$PWD/stubs/t2v/libT2vCoreEngineAPI.so" . \;
# the setup host and the outside installers of the SAPI 4 custom action, in stubs/setup/out
out=stubs/setup/out
mkdir -p $out/setup
cp InstallSapi4Action/bin/Debug/net48/InstallSapi4Action.dll $out/
mcs -nologo -out:$out/SetupHost.exe -r:$out/InstallSapi4Action.dll -r:System.Configuration.Install stubs/setup/SetupHost.cs
for name in spchapi msttsm22l msttsf22l msttss22L msttsvBF; do
  mcs -nologo -out:$out/setup/$name.exe stubs/setup/Installer.cs
done
