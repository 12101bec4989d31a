#!/usr/bin/env bash
# Builds every part: the solution, then the stand-ins in stubs/ that the programs load or start.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TVitcher.slnx -nologo -v q
