#!/usr/bin/env bash
# Builds Web Diagnostic and starts it under Mono, in the folder run/, with the parts of a Windows
# host that the program reads (see README.md).
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
run="$root/run"
dotnet build "$root/Web_Diagnostic.slnx" --nologo -v q >/dev/null

# %windir%: the CasPol stand-in where each framework version keeps CasPol.exe
for version in v1.1.4322 v2.0.50727; do
    mkdir -p "$run/windows/Microsoft.NET/Framework/$version"
    cp "$root/stubs/CasPol/bin/Debug/net48/CasPol.exe" "$run/windows/Microsoft.NET/Framework/$version/"
done
export windir="$run/windows"

# The machine hive: the policy keys of .NET 1.1 and 2.0
export MONO_REGISTRY_PATH="$run/registry"
mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/.netframework/policy/v1.1" \
         "$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/.netframework/policy/v2.0"

# The user's zone map, made when missing; the trusted sites in it are the user's own
zonemap="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/internet settings/zonemap"
mkdir -p "$zonemap/domains" "$zonemap/ranges"

# The log folder C:\ is, under Mono, a folder of that name in the working directory
mkdir -p "$run/C:\\"
cd "$run"
exec mono "$root/src/Web_Diagnostic/bin/Debug/net48/Web_Diagnostic.exe"
