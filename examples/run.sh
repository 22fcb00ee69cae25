#!/usr/bin/env bash
# Starts the PostgreSQL stand-in with the schema loaded (as .ci/run does), runs the example with the given arguments,
# and stops the server again.   examples/run.sh Grace Hopper 12 King Newtown 2042
set -euo pipefail
cd "$(dirname "$0")/.."
eval "$(stubs/SqlServer/pg.sh start)"
trap 'stubs/SqlServer/pg.sh stop' EXIT
dotnet run --project examples/EasyLinkExample -- "$@"
