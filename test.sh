#!/bin/bash
# Starts the page as the README does and drives it with curl as a browser's postbacks would.
setsid make start > /dev/null 2>&1 &
server=$!
page=$(mktemp)
trap 'kill -- -$server; rm $page' EXIT
url=http://127.0.0.1:8080/Default.aspx
all='| All H0001 H0002 H0003 | All 001 002 005 006 007 H0001/001 H0001/002 H0002/005 H0002/006 H0002/007 H0003/001'
passed=0
failed=0

field()
{
    grep -o "id=\"$1\" value=\"[^\"]*" $page | sed 's/.*value="//'
}

post()
{
    curl -s $url -o $page --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" -d __EVENTTARGET=snpGrid --data-urlencode "__EVENTARGUMENT=$1"
}

# Compares each combo's options after a bar, the chosen one, if not All, marked with +, then the rows as plan/package.
check()
{
    got=$(echo $(grep -oE '<select|<option[^>]*>[^<]*|<td>[^<]*</td><td>[^<]*' $page | sed -E 's/<select/|/; s/<option selected="selected" value="[^"]+">/+/; s/<option[^>]*>//; s#<td>(.*)</td><td>#\1/#'))
    if [ "$got" = "$2" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: $got"; fi
}

# The first request compiles the page.
for i in {1..60}; do curl -sf $url -o $page && break; sleep 1; done
check open "$all"
post 'PlanId|H0002'
check plan '| All H0001 +H0002 H0003 | All 005 006 007 H0002/005 H0002/006 H0002/007'
post 'PbpId|006'
check package '| All H0001 +H0002 H0003 | All 005 +006 007 H0002/006'
post 'PlanId|H0001'
check 'plan clears package' '| All +H0001 H0002 H0003 | All 001 002 H0001/001 H0001/002'
post 'PbpId|005'
check 'package not of the plan' '| All +H0001 H0002 H0003 | All 001 002'
post 'PlanId|'
check all "$all"
echo "$passed passed, $failed failed"
[ $failed = 0 ]
