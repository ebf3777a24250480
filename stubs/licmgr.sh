#!/bin/sh
# Lays out the licence manager as it is installed (<root>/<program folder>/, <root>/Server/Licenses/,
# <root>/Server/<server config>), starts the terminals server's stand-in on the config's port and
# opens the window. Run from the repository root after `dotnet build Alnotor.slnx`.
set -e
root=${LICMGR_ROOT:-/tmp/licmgr}
port=9400
mkdir -p "$root/LicenseManager" "$root/Server/Licenses"
cp -r 003_LicenseManagerProgram/src/LicenseManagerProgram/bin/Debug/net48/. "$root/LicenseManager/"
cat > "$root/Server/Alnotor.MobileSMARTS.Server.exe.config" <<CONFIG
<configuration><appSettings><add key="serverPort" value="$port" /></appSettings></configuration>
CONFIG
# A licence file that is not signed with the vendor's key: the check logs it and leaves it out.
cat > "$root/Server/Licenses/lic_unsigned.xml" <<LICENSE
<License><Object Id="License"><license><application Value="1С Драйвер ТСД Wi-Fi" /><licenseData><Terminals><Terminal>TERMINAL-001</Terminal></Terminals></licenseData></license></Object></License>
LICENSE
mono stubs/WebSite/bin/Debug/net48/WebSite.exe $port "$root/site" stubs/licmgr-devices.txt &
server=$!
trap 'kill $server' EXIT
sleep 1
# The licensing site's address reaches the stand-in through the proxy; localhost goes direct.
[ -n "$DISPLAY" ] || run="xvfb-run -a"
http_proxy=http://127.0.0.1:$port no_proxy=localhost,127.0.0.1 MONO_IOMAP=all $run mono "$root/LicenseManager/LicenseManagerProgram.exe"
