#!/usr/bin/env bash
# Builds the site and starts it on http://127.0.0.1:8080 (nginx + fastcgi-mono-server4), with
# everything it needs. Stays up; with --background it returns once the site answers.
# EXTRA_LISTEN=ADDRESS:PORT serves it on that address too.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
mkdir -p "$RUN"

dotnet build src/EvdaDex.csproj -nologo -v q
dotnet build stubs/TdsServer/TdsServer.csproj -nologo -v q

# Database: MariaDB with the schema and procedures of src/App_Data, behind the SQL Server stand-in.
service mariadb start > /dev/null
cat src/App_Data/*.sql | mysql
pkill -f TdsServer.dll || true
nohup dotnet stubs/TdsServer/bin/Debug/net10.0/TdsServer.dll > "$RUN/tds.log" 2>&1 &

# Mail: Python's own SMTP server prints every message it receives into .run/smtp.log.
pkill -f "smtpd -n -c DebuggingServer" || true
nohup python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525 >> "$RUN/smtp.log" 2>&1 &

# Payments: the stand-in for PayU's payment-status API.
pkill -f stubs/payu_status.py || true
nohup python3 stubs/payu_status.py 8090 > "$RUN/payu.log" 2>&1 &

# Web server: fastcgi-mono-server4 behind nginx.
pkill -f fastcgi-mono-server4 || true
pkill -f "nginx -c .*/.run/nginx.conf" || true
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN;
    fastcgi_temp_path $RUN;
    server {
        listen 127.0.0.1:8080;
        ${EXTRA_LISTEN:+listen $EXTRA_LISTEN;}
        underscores_in_headers on;
        root $ROOT/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
nginx -c "$RUN/nginx.conf"

for i in $(seq 1 120); do
    if curl -sf -o /dev/null http://127.0.0.1:8080/mails/testpage.aspx; then break; fi
    sleep 1
done
echo "EvdaDex is up on http://127.0.0.1:8080"
if [ "${1:-}" != "--background" ]; then
    wait
fi
