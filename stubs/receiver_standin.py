#!/usr/bin/env python3
"""Stand-in for the telemetry receiver (a device these machines lack).

Opens a pseudo-terminal in raw mode, links its slave side as COM<n> in the current folder (the
name the program opens under Mono) and answers the packet protocol as tRecComm sends and checks
it, keeping the receiver's state in memory. Each command it answers is printed on one line.
"""
import argparse
import os
import pty
import select
import sys
import time
import tty

SYNC, END, ACK = 91, 93, 6
HEADER = 9
MAX_RECORDS_PER_PACKET = 22          # 13 header bytes + 22 * 11 fits the one-byte packet size
MEMORY_RECORDS = 98304               # tRecComm.ciMaxNumTargetsInMem
RECORD = 11
# Software revision byte of the start query reply, as StartupQuery decodes it.
MODEL_REVISION = {'R4500C': 1, 'R4500S': 2, 'R4520C': 3, 'R4500N': 4, 'R8500C': 5, 'R8520C': 6, 'R8500S': 7}
# Configuration bytes 9..50 in the layout GetRecConfig decodes.
DEFAULT_CONFIG = [0, 0, 10, 16, 0, 3, 0, 5, 0, 30, 0, 60, 2, 48, 0, 1, 0, 100, 0, 60, 1, 44,
                  0, 10, 19, 20, 40, 45, 2, 2, 2, 2, 3, 232, 0, 100, 0, 1, 0, 2, 0, 3]
CONFIG_FIELDS = [('ScanRate', 10, 2), ('Tables', 13, 2), ('StatScanRate', 15, 2), ('TimeOut', 17, 2),
                 ('StoreRate', 19, 2), ('RefFreqOffset', 25, 2), ('RefStoreRate', 27, 2), ('MaxStatHold', 29, 2),
                 ('Byte31', 31, 1), ('Byte32', 32, 1), ('PR1', 33, 1), ('PR2', 34, 1), ('PR3', 35, 1), ('PR4', 36, 1),
                 ('VarPrdMax', 41, 2), ('VarPrdMin', 43, 2)]


def word(buf, i, n=2):
    value = 0
    for b in buf[i:i + n]:
        value = value * 256 + b
    return value


def split(value, n):
    return [(value >> (8 * k)) & 0xff for k in range(n - 1, -1, -1)]


class Receiver:
    def __init__(self, args):
        self.args = args
        self.lowest = args.lowest
        self.range = args.range
        self.tables = {n: (0, []) for n in range(1, 13)}
        self.config = list(DEFAULT_CONFIG)
        self.stored = []
        self.deleted = []
        if args.records:
            with open(args.records, 'rb') as f:
                raw = f.read()
            self.stored = [raw[i:i + RECORD] for i in range(0, len(raw) - RECORD + 1, RECORD)]
        self.clock = None
        self.firmware = bytearray()
        self.last_dsp_packet = None
        self.sent = 0
        self.all_request = (None, 0)   # packet number and start of the last TargetGetAllData answer
        self.last_command = 0.0

    def log(self, text):
        print(text, flush=True)

    # --- packets -------------------------------------------------------------------------
    def reply(self, request, data):
        # The first reply after a reset is numbered 0, so an offload's replies run one ahead of
        # GetBlockData's count of packets taken, as its packet number check expects.
        size = HEADER + len(data)
        pkt = [SYNC, SYNC, size, ACK, 1, request[5], request[6], (request[8] + 1) % 256, self.sent] + list(data)
        self.sent = (self.sent + 1) % 256
        total = sum(pkt[2:size])
        return bytes(pkt + [(total // 256) % 256, total % 256, END])

    def handle(self, pkt):
        group, sub = pkt[5], pkt[6]
        data = pkt[HEADER:pkt[2]]
        if (group, sub) == (13, 10):
            self.sent, self.all_request = 0, (None, 0)
            rev = MODEL_REVISION.get(self.args.model, 0)
            self.log('start query: model %s (software revision %d)' % (self.args.model, rev))
            return self.reply(pkt, [1, 45, 2, 1, 3, 0, rev])
        if (group, sub) == (10, 138):
            self.sent = 0
            self.log('lowest frequency: %d kHz' % self.lowest)
            return self.reply(pkt, split(self.lowest, 3))
        if (group, sub) == (10, 144):
            self.log('frequency range: %d kHz' % self.range)
            return self.reply(pkt, split(self.range, 2))
        if (group, sub) == (11, 138):
            return self.get_table(pkt, data[0])
        if (group, sub) == (11, 10):
            return self.set_table(pkt, data)
        if (group, sub) == (10, 140):
            self.log('get configuration: ' + self.describe_config())
            return self.reply(pkt, self.config)
        if (group, sub) == (10, 12):
            self.config = list(data[:42])
            self.log('set configuration: ' + self.describe_config())
            return self.reply(pkt, [])
        if (group, sub) == (10, 13):
            self.clock = (2000 + data[0], data[1] * 256 + data[2], data[3], data[4])
            self.log('set time: year %d, day %d, %02d:%02d' % self.clock)
            return self.reply(pkt, [])
        if (group, sub) == (12, 138):
            self.log('number stored: %d, deleted: %d' % (len(self.stored), len(self.deleted)))
            return self.reply(pkt, split(len(self.stored), 3) + split(len(self.deleted), 3))
        if group == 12 and sub in (139, 142):
            return self.offload(pkt, sub, word(data, 0, 3), word(data, 3, 3))
        if (group, sub) == (12, 143):
            # TargetGetAllData carries no count or start: the whole memory is sent from the
            # receiver's own position, which moves on at each new request (a resend of the same
            # packet gets the same records again).
            number, start = self.all_request
            if pkt[8] != number:
                start = start + MAX_RECORDS_PER_PACKET if number is not None else 0
                self.all_request = (pkt[8], start)
            return self.offload(pkt, sub, MEMORY_RECORDS - start, start)
        if (group, sub) == (12, 12):
            self.deleted, self.stored = self.stored, []
            self.log('clear data: %d records are now deleted data' % len(self.deleted))
            return self.reply(pkt, [])
        if (group, sub) == (15, 10):
            if pkt[8] != self.last_dsp_packet:
                self.firmware += bytes(data)
            self.last_dsp_packet = pkt[8]
            self.log('DSP firmware block: %d bytes (%d in all)' % (len(data), len(self.firmware)))
            return self.reply(pkt, [])
        if (group, sub) == (15, 12):
            with open(self.args.firmware, 'wb') as f:
                f.write(self.firmware)
            self.log('DSP firmware last block: %d bytes written to %s' % (len(self.firmware), self.args.firmware))
            self.firmware, self.last_dsp_packet = bytearray(), None
            return self.reply(pkt, [])
        self.log('unknown command: group %d, sub %d' % (group, sub))
        return None

    def describe_config(self):
        return ', '.join('%s %d' % (name, word(self.config, i - HEADER, n)) for name, i, n in CONFIG_FIELDS)

    # --- frequency tables ------------------------------------------------------------------
    def get_table(self, pkt, table):
        tx_type, values = self.tables.get(table, (0, []))
        count = len(values) // 4 if tx_type == 1 else len(values)
        self.log('get frequency table %d: %s' % (table, self.describe_table(tx_type, values)))
        data = [tx_type * 16 + table, 0, count, 0]
        for v in values:
            data += split(v & 0xffff, 2)
        return self.reply(pkt, data)

    def set_table(self, pkt, data):
        table, tx_type = data[0] % 16, data[0] // 16
        count, already = data[2], data[3]
        values = [word(data, 4 + 2 * k) for k in range(count)]
        old_type, old = self.tables.get(table, (tx_type, []))
        self.tables[table] = (tx_type, (old[:already] if already else []) + values)
        self.log('set frequency table %d: %s' % (table, self.describe_table(*self.tables[table])))
        return self.reply(pkt, [])

    def describe_table(self, tx_type, values):
        if tx_type == 1:
            signed = [v - 65536 if v > 32767 else v for v in values]
            entries = ['%d(%s)' % (self.lowest + signed[k], ' '.join(str(s) for s in signed[k + 1:k + 4]))
                       for k in range(0, len(signed) - 3, 4)]
            return 'variable, ' + (' '.join(entries) or 'empty')
        return 'fixed, ' + (' '.join(str(self.lowest + v) for v in values) or 'empty')

    # --- offload ---------------------------------------------------------------------------
    def offload(self, pkt, sub, count, start):
        if sub == 139:
            source, name = self.stored, 'stored'
        elif sub == 142:
            source, name = self.deleted, 'deleted'
        else:
            filler = [bytes([0xff] * RECORD)] * max(0, MEMORY_RECORDS - len(self.stored) - len(self.deleted))
            source, name = self.stored + self.deleted + filler, 'all'
        remaining = max(0, min(count, len(source) - start))
        records = source[start:start + min(remaining, MAX_RECORDS_PER_PACKET)]
        self.log('offload %s: start %d, asked %d, sending %d, remaining %d' % (name, start, count, len(records), remaining))
        return self.reply(pkt, split(remaining, 3) + [len(records)] + [b for r in records for b in r])

    def display_lines(self):
        clock = 'not set' if self.clock is None else 'year %d day %d %02d:%02d' % self.clock
        used = ' '.join(str(n) for n, (t, v) in sorted(self.tables.items()) if v) or 'none'
        return ['1: %s lowest %d kHz range %d kHz' % (self.args.model, self.lowest, self.range),
                '2: stored %d deleted %d' % (len(self.stored), len(self.deleted)),
                '3: clock %s' % clock,
                '4: tables %s at %s' % (used, time.strftime('%H:%M:%S'))]


def main():
    parser = argparse.ArgumentParser(description=__doc__)
    parser.add_argument('--port', type=int, default=1, help='link the pseudo-terminal as COM<port>')
    parser.add_argument('--model', default='R4500S', choices=sorted(MODEL_REVISION))
    parser.add_argument('--lowest', type=int, default=150000, help='lowest frequency in kHz')
    parser.add_argument('--range', type=int, default=4000, help='frequency range in kHz')
    parser.add_argument('--records', help='raw file of stored records, 11 bytes a record')
    parser.add_argument('--firmware', default='dsp_firmware.bin', help='file the uploaded DSP firmware is written to')
    parser.add_argument('--display', action='store_true', help='send four numbered text lines once a second')
    args = parser.parse_args()

    receiver = Receiver(args)
    master, slave = pty.openpty()
    tty.setraw(slave)
    link = 'COM%d' % args.port
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    receiver.log('receiver stand-in %s ready on %s -> %s' % (args.model, link, os.ttyname(slave)))

    buf = bytearray()
    next_display = time.time()
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.2)
            if ready:
                buf += os.read(master, 4096)
            while True:
                # Drop bytes until two sync bytes open a packet.
                while buf and not (buf[0] == SYNC and (len(buf) < 2 or buf[1] == SYNC)):
                    del buf[0]
                if len(buf) < 3 or len(buf) < buf[2] + 3:
                    break
                size = buf[2]
                pkt, buf = bytes(buf[:size + 3]), buf[size + 3:]
                # The host writes one byte past the End symbol.
                if buf and buf[0] != SYNC:
                    del buf[0]
                if pkt[-1] != END or sum(pkt[2:size]) % 65536 != word(pkt, size):
                    receiver.log('bad packet dropped: %s' % list(pkt[:12]))
                    continue
                receiver.last_command = time.time()
                answer = receiver.handle(pkt)
                if answer:
                    os.write(master, answer)
            # Display lines pause while the program is sending commands.
            if args.display and time.time() >= next_display and time.time() - receiver.last_command > 5:
                next_display = time.time() + 1
                os.write(master, ''.join(line + '\r' for line in receiver.display_lines()).encode())
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == '__main__':
    sys.exit(main())
