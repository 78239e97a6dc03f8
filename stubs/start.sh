#!/usr/bin/env bash
# Starts the stand-ins of the outside parts that the catalogue talks to, in the background,
# each only when it is not already listening:
#  - the picture host www.parts-catalogue.example: stubs/pictures on 127.0.0.1:80
#  - the order FTP server: pyftpdlib on 127.0.0.1:21, its root /tmp/catalogue-ftp
#  - the supplier's live price and stock service: stubs/LiveService on 127.0.0.1:8085
#  - a printer: CUPS with its PDF printer, as the default printer
set -e
cd "$(dirname "$0")"
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

grep -q "www.parts-catalogue.example" /etc/hosts || echo "127.0.0.1 www.parts-catalogue.example" >> /etc/hosts
listening 80 || (cd pictures && setsid nohup /usr/bin/python3 -m http.server 80 --bind 127.0.0.1 >/tmp/catalogue-pictures.log 2>&1 &)

mkdir -p /tmp/catalogue-ftp/catalogue
listening 21 || setsid nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -w -d /tmp/catalogue-ftp \
	-u catalogue -P '<ftp-password>' >/tmp/catalogue-ftp.log 2>&1 &

if ! listening 8085; then
	dotnet build LiveService -v q -nologo >/dev/null
	setsid nohup mono LiveService/bin/Debug/net48/LiveService.exe LiveService/Stock.xml ../src/Stock.xsd >/tmp/catalogue-live.log 2>&1 &
fi

pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF

for port in 80 21 8085; do
	for i in $(seq 50); do listening $port && break; sleep 0.2; done
done
