#!/usr/bin/env bash
# The test command: builds and starts the site with everything it needs, loads the test data,
# then runs the tests against it over HTTP.
set -euo pipefail
cd "$(dirname "$0")/.."
# A host outside this machine for the tests: network namespace evdadex-outside (10.77.0.2), from
# which the site answers on 10.77.0.1:8080 too.
ip netns del evdadex-outside 2> /dev/null || true
ip netns add evdadex-outside
ip link add evdadex0 type veth peer name evdadex1 netns evdadex-outside
ip addr add 10.77.0.1/24 dev evdadex0 && ip link set evdadex0 up
ip netns exec evdadex-outside ip addr add 10.77.0.2/24 dev evdadex1
ip netns exec evdadex-outside ip link set evdadex1 up
EXTRA_LISTEN=10.77.0.1:8080 ./start.sh --background
cat tests/data/*.sql | mysql EvdaDex
dotnet test tests/EvdaDex.Tests.csproj -nologo
