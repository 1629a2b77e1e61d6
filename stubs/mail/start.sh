#!/usr/bin/env bash
# Starts the mail stand-in (in place of the site's SMTP server) on 127.0.0.1:2525, the host and port
# that Web.config names: STARTTLS with a self-signed certificate that Mono is told to trust, any login,
# every message stored in the Maildir run/mail/. Stop: kill $(cat run/smtp.pid)
set -e
cd "$(dirname "$0")/../.."
mkdir -p run
[ -f run/smtp-cert.pem ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout run/smtp-key.pem \
  -out run/smtp-cert.pem -subj "/CN=localhost/O=mail stand-in $(date +%s%N)" -addext "subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1" 2> /dev/null
cert-sync --user run/smtp-cert.pem > /dev/null
OPENSSL_CONF=stubs/mail/openssl.cnf PYTHONPATH=stubs/mail /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 \
  --tlscert run/smtp-cert.pem --tlskey run/smtp-key.pem -c anylogin.AnyLogin run/mail > run/smtp.log 2>&1 &
echo $! > run/smtp.pid
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/2525) 2> /dev/null && exit 0; sleep 0.1; done
echo "mail stand-in did not start: see run/smtp.log" >&2; exit 1
