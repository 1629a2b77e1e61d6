#!/usr/bin/env bash
# Builds the site and runs all tests against a fresh database built from src/App_Data/musicDB.sql.
cd "$(dirname "$0")"
dotnet test tests/MusicSite.Tests 2>&1 | tee run-tests.log
status=${PIPESTATUS[0]}
summary=$(grep -E '(Passed|Failed)!' run-tests.log | tail -n 1)
passed=$(echo "$summary" | sed -n 's/.*Passed: *\([0-9]*\).*/\1/p')
failed=$(echo "$summary" | sed -n 's/.*Failed: *\([0-9]*\).*/\1/p')
rm -f run-tests.log
echo "${passed:-0} passed, ${failed:-0} failed"
[ -n "$summary" ] && exit $status || exit 1
