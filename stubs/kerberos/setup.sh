#!/bin/sh
# Stands in for the domain's Kerberos KDC: an MIT KDC for realm DBA.LOCAL on 127.0.0.1:88, the SQL Server SPNs and a ticket cache for the site's process account, all under <repo>/run/krb5.
# Usage: setup.sh [process-user]   (default: the user running it). Prints the variables to export.
set -e
RUN=$(cd "$(dirname "$0")/../.." && pwd)/run/krb5
REALM=DBA.LOCAL
USER_PRINC="${1:-$(id -un)}@$REALM"
# Mono's SqlClient asks for MSSQLSvc/localhost for "LOCALHOST" (no port) and MSSQLSvc/localhost:14331 for "LOCALHOST,14331".
SPNS="MSSQLSvc/localhost MSSQLSvc/localhost:1433 MSSQLSvc/localhost:14331"
mkdir -p "$RUN"
export KRB5_CONFIG="$RUN/krb5.conf" KRB5_KDC_PROFILE="$RUN/kdc.conf" KRB5CCNAME="FILE:$RUN/ccache"
cat > "$KRB5_CONFIG" <<CONF
[libdefaults]
	default_realm = $REALM
	dns_lookup_kdc = false
	dns_lookup_realm = false
	dns_canonicalize_hostname = false
	rdns = false
	ticket_lifetime = 7d
	renew_lifetime = 7d
	default_ccache_name = $KRB5CCNAME
[realms]
	$REALM = {
		kdc = 127.0.0.1:88
	}
[domain_realm]
	localhost = $REALM
	.dba.local = $REALM
CONF
cat > "$KRB5_KDC_PROFILE" <<CONF
[kdcdefaults]
	kdc_listen = 127.0.0.1:88
	kdc_tcp_listen = 127.0.0.1:88
[realms]
	$REALM = {
		database_name = $RUN/principal
		key_stash_file = $RUN/stash
		max_life = 7d
		max_renewable_life = 7d
	}
[logging]
	kdc = FILE:$RUN/kdc.log
CONF
[ -f "$RUN/principal" ] || kdb5_util create -s -r "$REALM" -P "$(od -An -N16 -tx1 /dev/urandom | tr -d ' \n')" >/dev/null
for p in "$USER_PRINC" $SPNS; do
  kadmin.local -q "getprinc $p" 2>/dev/null | grep -q "^Principal:" || kadmin.local -q "addprinc -randkey $p" >/dev/null 2>&1
done
[ -f "$RUN/client.keytab" ] && klist -k "$RUN/client.keytab" | grep -q " $USER_PRINC\$" || kadmin.local -q "ktadd -norandkey -k $RUN/client.keytab $USER_PRINC" >/dev/null
if ! { [ -f "$RUN/krb5kdc.pid" ] && kill -0 "$(cat "$RUN/krb5kdc.pid")" 2>/dev/null; }; then krb5kdc -P "$RUN/krb5kdc.pid"; sleep 0.5; fi
kinit -k -t "$RUN/client.keytab" "$USER_PRINC"
chmod 644 "$RUN/ccache" "$RUN/krb5.conf"; chown "${1:-$(id -un)}" "$RUN/ccache" 2>/dev/null || true
echo "export KRB5_CONFIG=$KRB5_CONFIG"
echo "export KRB5CCNAME=$KRB5CCNAME"
