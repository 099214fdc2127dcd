#!/usr/bin/env bash
# For tests/Stubs.Tests: Debian's openssh-server as the SFTP server the import jobs list, on
# 127.0.0.1:2222, with the user sftpimport / sftpimport. Idempotent: fast when it runs already.
set -euo pipefail
if ! [ -x /usr/sbin/sshd ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openssh-server >/dev/null
fi
id sftpimport >/dev/null 2>&1 || useradd -m -s /bin/sh sftpimport
echo 'sftpimport:sftpimport' | chpasswd
mkdir -p /run/sshd
ssh-keygen -A >/dev/null
if ! [ -f /run/sshd-stubs.pid ] || ! kill -0 "$(cat /run/sshd-stubs.pid)" 2>/dev/null; then
  /usr/sbin/sshd -f /dev/null -o ListenAddress=127.0.0.1 -o Port=2222 -o PidFile=/run/sshd-stubs.pid \
    -o HostKey=/etc/ssh/ssh_host_ed25519_key -o HostKey=/etc/ssh/ssh_host_rsa_key \
    -o PasswordAuthentication=yes -o UsePAM=no -o "Subsystem=sftp internal-sftp"
fi
