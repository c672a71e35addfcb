#!/usr/bin/env bash
# The test command: builds and starts the site with everything it needs, loads the test data,
# then runs the tests against it over HTTP.
set -euo pipefail
cd "$(dirname "$0")/.."
./start.sh --background
cat tests/data/*.sql | mysql EvdaDex
dotnet test tests/EvdaDex.Tests.csproj -nologo
