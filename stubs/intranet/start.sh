#!/bin/bash
# Stand-in for the intranet server: runs Debian's Apache httpd (httpd.conf) on 127.0.0.1:PORT.
# Usage: start.sh PORT [DATA]; prints DATA. Stop it with stop.sh DATA.
PORT=${1:?usage: start.sh PORT [DATA]}
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=${2:-$(mktemp -d /tmp/intranet.XXXXXX)}
mkdir -p "$DATA/run" && DATA=$(cd "$DATA" && pwd) && chmod a+rx "$DATA" || exit 1
[ -d "$DATA/webdav" ] || cp -r "$HERE/sample" "$DATA/webdav"
echo "quatetraOI" > "$DATA/info.txt"
chmod a+r "$DATA/info.txt"
chown -R www-data:www-data "$DATA/webdav" "$DATA/run"
/usr/sbin/apache2 -f "$HERE/httpd.conf" -C "Define PORT $PORT" -C "Define DATA \"$DATA\"" \
    -C "Define RUN \"$DATA/run\"" -k start || { cat "$DATA/run/error.log" 2>/dev/null >&2; exit 1; }
for i in $(seq 50); do
    line=$( (exec 3<>"/dev/tcp/127.0.0.1/$PORT" && printf 'GET /quatetraOI/info HTTP/1.0\r\n\r\n' >&3 &&
        read -r -t 2 l <&3 && echo "$l") 2>/dev/null )
    [[ $line == *" 200 "* ]] && { echo "$DATA"; exit 0; }
    sleep 0.2
done
echo "intranet: no answer on port $PORT" >&2
cat "$DATA/run/error.log" >&2
[ -f "$DATA/run/httpd.pid" ] && kill "$(cat "$DATA/run/httpd.pid")"
exit 1
