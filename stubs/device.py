#!/usr/bin/env python3
"""Stand-in for the ten-sensor soil thermometer; not part of the program.

Plays the device on a pseudo-terminal, in the 40-byte packets that PortHandler.cs documents.
Usage: device.py PORT_PATH VALUES_FILE [CLOCK_OFFSET_SECONDS]
  PORT_PATH     the path linked to the pty (e.g. /dev/ttyUSB0, which Mono's SerialPort lists)
  VALUES_FILE   ten sensor values in degrees (N/A for a sensor without value) and the state byte,
                read anew on each Start command (see sample.txt)
  CLOCK_OFFSET_SECONDS  how far the device clock runs ahead of the PC clock at start (default 0)
Mono needs ptyioctl.so preloaded to open the pty (see ptyioctl.c).
"""
import datetime
import os
import pty
import signal
import sys
import tty

PACKET_SIZE = 40
SENSORS = 10
NO_VALUE = -10000  # 0xD8 0xF0

READ_DATA, CLEAR_BUFF, SET_DATE_TIME, READ_DEV_NUMBER_AND_DATE, SET_MANUF_DATE, \
    SET_DEV_NUMBER, SET_CORRECTIONS, START, READ_CORRECTIONS = range(1, 10)


def to_bcd(value):
    return (value // 10) << 4 | value % 10


def from_bcd(value):
    return (value >> 4) * 10 + (value & 15)


def checksum(packet):
    total = sum(packet[1:37])
    total = (total >> 8) + (total & 255)
    return ((total & 0xF0) >> 4) + 64, (total & 0x0F) + 64


class Device:
    def __init__(self, values_file, clock_offset):
        self.values_file = values_file
        self.clock_offset = datetime.timedelta(seconds=clock_offset)
        self.number = '1500000001'
        self.manuf_date = datetime.datetime(2024, 1, 15)
        self.corrections = [0] * SENSORS
        self.corrections_date = datetime.datetime(2024, 1, 15)
        self.measurement = None  # (time, values in hundredths)
        self.state = 0
        self.start()

    def clock(self):
        return datetime.datetime.now() + self.clock_offset

    def start(self):
        tokens = []
        with open(self.values_file, encoding='utf-8') as f:
            for line in f:
                tokens += line.split('#')[0].split()
        values = [None if t.upper() == 'N/A' else round(float(t) * 100) for t in tokens[:SENSORS]]
        self.state = int(tokens[SENSORS])
        self.measurement = (self.clock(), values)

    def answer(self, request):
        command = from_bcd(request[3])
        date = datetime.datetime(2000 + from_bcd(request[6]), from_bcd(request[5]), from_bcd(request[4]),
                                 from_bcd(request[7]), from_bcd(request[8]), from_bcd(request[9]))
        number = ''.join('%02d' % b for b in request[10:15])
        values = [int.from_bytes(request[15 + 2 * i:17 + 2 * i], 'big', signed=True) for i in range(SENSORS)]

        reply_date, reply_values, measurement_time = self.clock(), [None] * SENSORS, None
        if command == READ_DATA and self.measurement is not None:
            measurement_time, reply_values = self.measurement
        elif command == CLEAR_BUFF:
            self.measurement = None
        elif command == SET_DATE_TIME:
            self.clock_offset = date - datetime.datetime.now()
            reply_date = date
        elif command == SET_DEV_NUMBER:
            self.number = number
        elif command == SET_MANUF_DATE:
            self.manuf_date = date
        elif command == READ_DEV_NUMBER_AND_DATE:
            reply_date = self.manuf_date
        elif command == SET_CORRECTIONS:
            self.corrections, self.corrections_date = values, date
        elif command == READ_CORRECTIONS:
            reply_date, reply_values = self.corrections_date, self.corrections
        elif command == START:
            self.start()
        return self.packet(command, reply_date, reply_values, measurement_time)

    def packet(self, command, date, values, measurement_time):
        packet = bytearray(PACKET_SIZE)
        packet[0], packet[1], packet[2], packet[3] = 32, 64, self.state, to_bcd(command)
        packet[4:10] = bytes(to_bcd(v) for v in (date.day, date.month, date.year % 100,
                                                 date.hour, date.minute, date.second))
        packet[10:15] = bytes(int(self.number[i:i + 2]) for i in range(0, 10, 2))
        for i, value in enumerate(values):
            packet[15 + 2 * i:17 + 2 * i] = (NO_VALUE if value is None else value).to_bytes(2, 'big', signed=True)
        if measurement_time is None:
            packet[35] = 0xD8
        else:
            packet[35], packet[36] = to_bcd(measurement_time.hour), to_bcd(measurement_time.minute)
        packet[37], packet[38] = checksum(packet)
        packet[39] = 13
        return bytes(packet)


def main():
    path, values_file = sys.argv[1], sys.argv[2]
    device = Device(values_file, int(sys.argv[3]) if len(sys.argv) > 3 else 0)

    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.islink(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    signal.signal(signal.SIGINT, lambda *_: sys.exit(0))
    print('device stand-in on %s (%s)' % (path, os.ttyname(slave)), flush=True)

    buffer = bytearray()
    try:
        while True:
            buffer += os.read(master, 256)
            while True:
                start = buffer.find(32)
                if start < 0:
                    buffer.clear()
                    break
                del buffer[:start]
                if len(buffer) < PACKET_SIZE:
                    break
                request = bytes(buffer[:PACKET_SIZE])
                if request[39] != 13 or checksum(request) != (request[37], request[38]):
                    del buffer[:1]
                    continue
                del buffer[:PACKET_SIZE]
                try:
                    os.write(master, device.answer(request))
                except ValueError:
                    pass  # a request whose fields do not decode gets no reply, so the caller times out
    finally:
        if os.path.islink(path):
            os.remove(path)


if __name__ == '__main__':
    main()
