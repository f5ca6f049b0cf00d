#!/usr/bin/env bash
cd "$(dirname "$0")"
url=http://127.0.0.1:8080
log=$(mktemp)
./run.sh > "$log" 2>&1 &
pid=$!
trap 'kill $pid; wait $pid; rm -f "$log"' EXIT
for i in $(seq 180); do curl -sf "$url/" > /dev/null && break; sleep 1; done

pass=0
fail=0
check()
{
    if [[ $2 == $3 ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi
}
page=$(curl -s "$url/")
field()
{
    grep -o "id=\"$1\" value=\"[^\"]*\"" <<< "$page" | sed 's/.*value="//; s/"$//'
}
post()
{
    curl -s -w '%{http_code}' "$url/Default.aspx" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" \
        --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" --data-urlencode "TextBox1=$1" --data-urlencode "$2"
}

check "address inside a range" "$(post 192.0.2.77 btnQuery=Query)" '192.0.2.0 - 192.0.2.255 保留地址 文档示例 TEST-NET-1<!DOCTYPE*200'
check "last address of a range" "$(post 127.255.255.255 btnQuery=Query)" '127.0.0.0 - 127.255.255.255 本机地址 本地回环<!DOCTYPE*200'
check "address outside every range" "$(post 203.0.113.9 btnQuery=Query)" '<!DOCTYPE html>*200'
check "text that is not an address" "$(post 'not an ip' btnQuery=Query)" '<!DOCTYPE html>*200'
check "empty field" "$(post '' btnQuery=Query)" '大哥，好歹也给个地址啊！<!DOCTYPE*200'
check "show all" "$(post '' 'btnShowAll=Show All')" 'Over!<!DOCTYPE*200'
check "visitor inside a range" "$(curl -s "$url/Ip.ashx" -H 'X-Forwarded-For: 192.168.1.20' -H 'Accept-Language: zh-CN' \
    -A 'Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1)')" \
    '*<ip>192.168.1.20</ip><location>国家： 局域网 地区：私有地址</location><os>Windows XP</os>*<language>zh-CN</language>*'
check "visitor outside every range" "$(curl -s "$url/Ip.ashx" -H 'X-Forwarded-For: 203.0.113.9' -A '')" \
    '*<ip>203.0.113.9</ip><location></location><os>未知</os>*'
check "visitor on Linux, browser version 98" "$(curl -s "$url/Ip.ashx" -A 'Mozilla/5.0 (X11; Linux x86_64) Chrome/98.0.4758.102')" '*<os>Linux</os>*'

[ $fail = 0 ] || cat "$log"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
