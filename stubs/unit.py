#!/usr/bin/env python3
# Stand-in for the USB pressure unit, a device that is not rebuilt here. It opens a pseudo-terminal,
# prints the path of the form's end of it, and answers the form's commands there from a settings
# file (argument 1), read again at each hello. Each byte received is logged, one number a line, in
# the file beside the settings with the ending .log; the log starts anew at each hello.
import os, select, sys, termios, time, tty

settings_path = os.path.abspath(sys.argv[1])
folder = os.path.dirname(settings_path)
master, slave = os.openpty()
tty.setraw(slave)
os.set_blocking(master, False)
print(os.ttyname(slave), flush=True)


def read_settings():
    settings = {'model': 'MPPU', 'serial': '2000000', 'calibration': '400R0R0R1R0',
                'samples': 'samples.txt', 'pace': '1'}
    with open(settings_path) as f:
        for line in f:
            if '=' in line and not line.startswith('#'):
                key, value = line.split('=', 1)
                settings[key.strip()] = value.strip()
    return settings


def read_counts(name):
    with open(os.path.join(folder, name)) as f:
        return [int(line) for line in f if line.strip()] or [0]


def send(data):
    global out
    out += data
    try:
        out = out[os.write(master, out):]
    except BlockingIOError:
        pass


settings = {}
log = open(os.path.splitext(settings_path)[0] + '.log', 'a')
samples = {}
channel, index, running, period, start, sent = 1, 0, False, 0.04, 0, 0
received = out = b''
while True:
    ready = select.select([master], [], [], 0.002)[0]
    if ready:
        received += os.read(master, 4096)
    while received and (received[0] != 101 or len(received) >= 3):
        command = received[0]
        if command == 103:
            # The form waits only 5 ms for this reply: answer before loading the samples.
            settings = read_settings()
            termios.tcflush(slave, termios.TCIFLUSH)
            out = b''
            send((settings['model'] + settings['serial'] + '\0').encode())
            samples = {1: read_counts(settings['samples']),
                       2: read_counts(settings.get('samples2', settings['samples']))}
            channel, index, running = 1, 0, False
            log.close()
            log = open(log.name, 'w')
        elif command == 105:
            send(b'DoubleChanV\0' if 'channel1' in settings else settings['calibration'].encode())
        elif command in (110, 111):
            send(settings['channel1' if command == 110 else 'channel2'].encode())
        elif command in (108, 109):
            channel = command - 107
        elif command == 101:
            reload = received[1] * 256 + received[2]
            period = 40 / (6000000 / (65546 - reload)) / float(settings['pace'])
            start, sent = time.monotonic(), 0
        elif command == 100:
            running, start, sent = True, time.monotonic(), 0
        elif command == 67:
            running = False
        length = 3 if command == 101 else 1
        log.write(''.join('%d\n' % b for b in received[:length]))
        log.flush()
        received = received[length:]
    data = b''
    if running:
        due = int((time.monotonic() - start) / period) - sent
        for _ in range(due):
            counts = samples[channel]
            data += counts[min(index, len(counts) - 1)].to_bytes(3, 'big')
            index += 1
        sent += due
    send(data)
