#!/bin/sh
# Stands in for the Active Directory domain controller: slapd on 127.0.0.1:389 with the DBA domain, state under <repo>/run/ldap.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
RUN=$(cd "$HERE/../.." && pwd)/run/ldap
SUFFIX="dc=dba,dc=local"
mkdir -p "$RUN/data"
printf 'dn:\ndefaultNamingContext: %s\n' "$SUFFIX" > "$RUN/rootdse.ldif"
cat > "$RUN/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $HERE/ad.schema
pidfile $RUN/slapd.pid
argsfile $RUN/slapd.args
modulepath /usr/lib/ldap
moduleload back_mdb
rootDSE $RUN/rootdse.ldif
defaultsearchbase $SUFFIX
allow bind_anon_cred bind_anon_dn
database mdb
suffix "$SUFFIX"
rootdn "cn=admin,$SUFFIX"
directory $RUN/data
access to * by * read
CONF
for h in RootDSE DBA "$SUFFIX"; do
  grep -Eqi "^127\.0\.0\.1([[:space:]]+[^[:space:]]+)*[[:space:]]+$h([[:space:]]|\$)" /etc/hosts || echo "127.0.0.1 $h" >> /etc/hosts
done
if [ -f "$RUN/slapd.pid" ] && kill -0 "$(cat "$RUN/slapd.pid")" 2>/dev/null; then echo "slapd already running"; exit 0; fi
[ -f "$RUN/data/data.mdb" ] || slapadd -q -f "$RUN/slapd.conf" -l "$HERE/directory.ldif"
slapd -f "$RUN/slapd.conf" -h ldap://127.0.0.1:389/
for i in 1 2 3 4 5 6 7 8 9 10; do ldapsearch -x -LLL -H ldap://127.0.0.1:389/ -s base -b "" dn >/dev/null 2>&1 && { echo "slapd up on 127.0.0.1:389"; exit 0; }; sleep 0.5; done
echo "slapd did not start" >&2; exit 1
