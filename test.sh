#!/usr/bin/env bash
# Builds, starts the domain controller's stand-in and the site, runs the tests against them and stops what it started.
set -u
cd "$(dirname "$0")"
dotnet build stubs/Telerik.Web.UI.vbproj || exit 1
setsid python3 stubs/ldap_dc.py 3890 dc=cybenex,dc=com,dc=au 'CYBENEX\admin=Secret1' 'CYBENEX\events=Secret2' &
ldap=$!
setsid ./start.sh &
site=$!
trap 'kill -- -$site -$ldap' EXIT
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/setupwizard.aspx && break; sleep 1; done
dotnet test tests
