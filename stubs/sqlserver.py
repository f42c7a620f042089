#!/usr/bin/env python3
# SQL Server 的替身（stand-in）：不是 SQL Server。它在 127.0.0.1 上以 TDS 7.4 应答 Mono 的 SqlClient，
# 把每条语句交给命令行上指定的 SQLite 文件执行。用法：sqlserver.py 数据库文件 [端口，默认 1433]
import re
import socketserver
import sqlite3
import struct
import sys

DB = sys.argv[1]
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 1433
# SQL_Latin1_General_CP1_CI_AS
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
# 每个连接附加一个内存库作为 INFORMATION_SCHEMA，内容取自文件自己的表
CATALOG = """attach ':memory:' as INFORMATION_SCHEMA;
create table INFORMATION_SCHEMA.TABLES as select name as Table_Name from main.sqlite_master where type = 'table';
create table INFORMATION_SCHEMA.COLUMNS as select m.name as Table_Name, p.name as Column_Name
    from main.sqlite_master m, pragma_table_info(m.name) p where m.type = 'table';"""


def b_varchar(text):
    data = text.encode('utf-16-le')
    return bytes([len(data) // 2]) + data


def us_varchar(text):
    data = text.encode('utf-16-le')
    return struct.pack('<H', len(data) // 2) + data


def done(token, status, count):
    return struct.pack('<BHHQ', token, status, 0, count)


def plp(value):
    if value is None:
        return b'\xff' * 8
    data = str(value).encode('utf-16-le')
    return struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\0\0\0\0'


def sqlite_names(sql):
    # SQL Server 的 [a]]b] 在 SQLite 里写作 "a]b"；字符串常量原样保留
    return re.sub(r"('(?:[^']|'')*')|\[((?:[^\]]|\]\])*)\]",
                  lambda m: m.group(1) or '"' + m.group(2).replace(']]', ']').replace('"', '""') + '"', sql)


def prelogin():
    # VERSION 11.0，ENCRYPTION 为 NOT_SUP
    options = [(0, bytes([11, 0, 0, 0, 0, 0])), (1, b'\x02')]
    head, body = b'', b''
    for token, value in options:
        head += struct.pack('>BHH', token, 5 * len(options) + 1 + len(body), len(value))
        body += value
    return head + b'\xff' + body


def login_ack():
    env = b'\x07' + bytes([len(COLLATION)]) + COLLATION + b'\x00'
    ack = b'\x01' + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar('sqlserver.py') + bytes([11, 0, 0, 0])
    return (b'\xe3' + struct.pack('<H', len(env)) + env + b'\xad' + struct.pack('<H', len(ack)) + ack
            + done(0xFD, 0, 0))


def rpc_values(data, pos):
    # sp_executesql 的参数：语句、声明、各个值，都是 nvarchar
    values = []
    while pos < len(data):
        name = data[pos + 1:pos + 1 + 2 * data[pos]].decode('utf-16-le')
        pos += 1 + 2 * data[pos] + 1
        maxlen = struct.unpack_from('<H', data, pos + 1)[0]
        pos += 3 + len(COLLATION)
        if maxlen == 0xFFFF:
            value = None if struct.unpack_from('<Q', data, pos)[0] == 2 ** 64 - 1 else b''
            pos += 8
            while value is not None:
                length = struct.unpack_from('<I', data, pos)[0]
                value += data[pos + 4:pos + 4 + length]
                pos += 4 + length
                if length == 0:
                    break
        else:
            length = struct.unpack_from('<H', data, pos)[0]
            value = None if length == 0xFFFF else data[pos + 2:pos + 2 + length]
            pos += 2 + (0 if value is None else length)
        values.append((name, None if value is None else value.decode('utf-16-le')))
    return values


class Handler(socketserver.BaseRequestHandler):
    def receive(self, count):
        data = b''
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def read_message(self):
        data = b''
        while True:
            packet_type, status, length = struct.unpack('>BBH4x', self.receive(8))
            data += self.receive(length - 8)
            if status & 1:
                return packet_type, data

    def send(self, payload):
        size = self.packet_size - 8
        for start in range(0, max(len(payload), 1), size):
            chunk = payload[start:start + size]
            last = 1 if start + size >= len(payload) else 0
            self.request.sendall(struct.pack('>BBHHBB', 4, last, len(chunk) + 8, 0, 1, 0) + chunk)

    def query(self, db, sql, params, rpc):
        try:
            cursor = db.execute(sqlite_names(sql), params)
            rows = cursor.fetchall()
        except sqlite3.Error as error:
            info = struct.pack('<iBB', 50000, 1, 16) + us_varchar(str(error)) + b_varchar('') + b_varchar('') + struct.pack('<i', 1)
            return b'\xaa' + struct.pack('<H', len(info)) + info + done(0xFD, 2, 0)
        result = b''
        if cursor.description:
            result = b'\x81' + struct.pack('<H', len(cursor.description))
            for column in cursor.description:
                result += struct.pack('<IHBH', 0, 1, 0xE7, 0xFFFF) + COLLATION + b_varchar(column[0])
            for row in rows:
                result += b'\xd1' + b''.join(plp(value) for value in row)
        if rpc:
            return result + done(0xFF, 0x10, len(rows)) + b'\x79' + struct.pack('<i', 0) + done(0xFE, 0, 0)
        return result + done(0xFD, 0x10, len(rows))

    def handle(self):
        self.packet_size = 4096
        db = sqlite3.connect(DB)
        db.executescript(CATALOG)
        try:
            while True:
                packet_type, data = self.read_message()
                if packet_type == 0x12:
                    self.send(prelogin())
                elif packet_type == 0x10:
                    self.packet_size = struct.unpack_from('<I', data, 8)[0]
                    self.send(login_ack())
                elif packet_type == 1:
                    self.send(self.query(db, data[struct.unpack_from('<I', data)[0]:].decode('utf-16-le'), {}, False))
                elif packet_type == 3:
                    pos = struct.unpack_from('<I', data)[0]
                    pos += 4 if struct.unpack_from('<H', data, pos)[0] == 0xFFFF else 2 + 2 * struct.unpack_from('<H', data, pos)[0]
                    values = rpc_values(data, pos + 2)
                    self.send(self.query(db, values[0][1], dict((name.lstrip('@'), value) for name, value in values[2:]), True))
        except EOFError:
            db.close()


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer.daemon_threads = True
socketserver.ThreadingTCPServer(('127.0.0.1', PORT), Handler).serve_forever()
