#!/usr/bin/env bash
# Runs the command it is given against the pressure-unit stand-in (unit.py): starts the stand-in,
# builds ptyioctl.so when missing, and runs the command in a private mount namespace in which the
# stand-in's pseudo-terminal stands over /dev/ttyS0 (the machine's own console is never opened),
# with ptyioctl.so preloaded, under xvfb-run when DISPLAY is unset. Ends the stand-in after it.
# Settings of the stand-in: the file named by UNIT_SETTINGS, else stubs/unit.cfg.
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/ptyioctl.so" ] || gcc -shared -fPIC -o "$here/ptyioctl.so" "$here/ptyioctl.c" -ldl || exit 1
export UNIT_SETTINGS=$(realpath "${UNIT_SETTINGS:-$here/unit.cfg}")
coproc UNIT { exec python3 -u "$here/unit.py" "$UNIT_SETTINGS"; }
trap 'kill $UNIT_PID 2>/dev/null' EXIT
read -r pty <&"${UNIT[0]}" || exit 1
x=; [ -n "$DISPLAY" ] || x="xvfb-run -a"
unshare -m --propagation private sh -c 'mount --bind "$1" /dev/ttyS0 && shift && exec "$@"' \
    sh "$pty" $x env LD_PRELOAD="$here/ptyioctl.so" "$@"
