#!/usr/bin/env bash
# Starts, on 127.0.0.1, the real servers that SolteLor talks to, from Debian's packages; safe to
# run again (a server that already answers is left alone). Run as root.
#  - MariaDB on 3306 with SolteLor/db/schema.sql loaded (the PBX's databases).
#  - The recording server: OpenSSH sshd on 127.0.0.1:22, SFTP only, user root with the password
#    the code names, in a private mount namespace over a copy of /etc/shadow (the machine's own
#    accounts stay as they are). Recordings go under $SFTP_KOK/data/monitor/. The same sshd is the
#    remote SFTP target.
#  - The remote FTP server: pyftpdlib on 127.0.0.1:2121, user ftpuser, password ftpparola,
#    writable folder $FTP_KOK.
set -euo pipefail

KOK="$(cd "$(dirname "$0")/.." && pwd)"
SFTP_KOK=/run/soltelor/sftp
FTP_KOK=/run/soltelor/ftp
SSH_AYAR=/run/soltelor/ssh

dinliyor() { (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

bekle() {
    for _ in $(seq 1 60); do dinliyor "$1" && return 0; sleep 0.5; done
    echo "port $1 açılmadı" >&2
    return 1
}

# MariaDB
if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start >/dev/null
fi
mariadb < "$KOK/SolteLor/db/schema.sql"

# Recording server (sshd); another server already on port 22 makes sshd fail here.
if ! { [ -f "$SSH_AYAR/sshd.pid" ] && kill -0 "$(cat "$SSH_AYAR/sshd.pid")" 2>/dev/null; }; then
    mkdir -p "$SFTP_KOK/data/monitor" "$SSH_AYAR" /run/sshd
    chown root:root "$SFTP_KOK"
    chmod 755 "$SFTP_KOK"
    [ -f "$SSH_AYAR/anahtar" ] || ssh-keygen -q -t ed25519 -N '' -f "$SSH_AYAR/anahtar"
    # root's password in the copy is the placeholder that Rapor.SesSunucusunaBaglanAsync uses.
    ozet="$(openssl passwd -6 '<SFTP_PASSWORD>')"
    awk -F: -v OFS=: -v h="$ozet" '$1 == "root" { $2 = h } { print }' /etc/shadow > "$SSH_AYAR/shadow"
    chmod 640 "$SSH_AYAR/shadow"
    cat > "$SSH_AYAR/sshd_config" <<AYAR
ListenAddress 127.0.0.1
Port 22
HostKey $SSH_AYAR/anahtar
PidFile $SSH_AYAR/sshd.pid
UsePAM no
PermitRootLogin yes
PasswordAuthentication yes
KbdInteractiveAuthentication no
ChrootDirectory $SFTP_KOK
ForceCommand internal-sftp
Subsystem sftp internal-sftp
AYAR
    unshare -m sh -c "mount --bind '$SSH_AYAR/shadow' /etc/shadow && exec /usr/sbin/sshd -f '$SSH_AYAR/sshd_config'"
    bekle 22
fi

# Remote FTP server (pyftpdlib)
if ! dinliyor 2121; then
    mkdir -p "$FTP_KOK"
    setsid nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -u ftpuser -P ftpparola -d "$FTP_KOK" \
        > /run/soltelor/ftp.log 2>&1 < /dev/null &
    bekle 2121
fi

echo "sunucular hazır: MariaDB 3306, SFTP 22 ($SFTP_KOK), FTP 2121 ($FTP_KOK)"
