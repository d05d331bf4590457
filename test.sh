#!/usr/bin/env bash
# The test command: starts the site and its stand-ins on fresh repository data, runs the end-to-end tests, stops everything.
cd "$(dirname "$0")"
bash start.sh stop >/dev/null
rm -rf run/sql
if bash start.sh; then dotnet test tests/Portal.Tests.csproj; rc=$?; else rc=1; fi
bash start.sh stop
exit $rc
