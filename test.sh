#!/usr/bin/env bash
# Builds the site and runs all tests against a fresh database built from src/App_Data/musicDB.sql.
cd "$(dirname "$0")"
# The registration tests need the mail stand-in: start it unless it is already up, and stop it afterwards.
if ! (echo > /dev/tcp/127.0.0.1/2525) 2> /dev/null; then bash stubs/mail/start.sh || exit 1; mail_started=1; fi
dotnet test tests/MusicSite.Tests 2>&1 | tee run-tests.log
status=${PIPESTATUS[0]}
[ -n "${mail_started:-}" ] && kill "$(cat run/smtp.pid)"
summary=$(grep -E '(Passed|Failed)!' run-tests.log | tail -n 1)
passed=$(echo "$summary" | sed -n 's/.*Passed: *\([0-9]*\).*/\1/p')
failed=$(echo "$summary" | sed -n 's/.*Failed: *\([0-9]*\).*/\1/p')
rm -f run-tests.log
echo "${passed:-0} passed, ${failed:-0} failed"
[ -n "$summary" ] && exit $status || exit 1
