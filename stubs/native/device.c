/*
 * Stand-in for the communication card and the transmitter behind it, reached through the serial
 * calls of coredll.c. The card takes what SfnComm sends: a command frame as hex text (the command
 * bytes and an XOR check byte) ended by CRLF, or a raw control code (0x09 DE mode, 0x0B card
 * version, 0x0C abort) ended by CRLF. It answers as a card does: a hex header of mode (1 byte),
 * status (3 bytes) and payload length (4 bytes), then the payload in hex, CRLF.
 *
 * The transmitter keeps a memory image loaded from the data file that STUB_DEVICE names
 * (stubs/devices/<MODEL>.txt). Its lines:
 *   R <cmd> <payload>        the reply payload for a command starting with the bytes <cmd>
 *   W <cmd> <read> <offset>  a write: the bytes after <cmd> go into the payload of R <read> at the
 *                            byte <offset> (each W line of the command is applied); the reply is
 *                            the first one's payload, as it now stands
 *   W <cmd> <read> <offset> <bits>/<mask>  a write that sets the bits of <mask> in byte <offset> of
 *                            R <read> to those of <bits> (hex): how the transmitter itself records
 *                            a mode the command selects
 * The longest <cmd> that starts the frame wins. Writes last as long as the process.
 * STUB_CARD_VERSION gives the card version bytes (hex, default 0210: version "2.1").
 */
#include <ctype.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define HANDLE 0x5F0
#define MAX_ENTRIES 512
#define MAX_BYTES 512

#define STATUS_INVREQ 0x000400   /* a wrong frame was detected */
#define STATUS_NORESP 0x010000   /* no answer from the transmitter */
#define STATUS_ABORT  0x800000   /* abort command received */

struct entry {
    char kind;                       /* 'R' or 'W' */
    unsigned char cmd[8];
    int cmdLength;
    unsigned char data[MAX_BYTES];   /* R: payload; W: the read command it writes into */
    int dataLength;
    int offset;
    unsigned int bits, mask;         /* W: fixed bits to set (mask 0: the written bytes) */
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct entry entries[MAX_ENTRIES];
static int entryCount;
static char loadedPath[1024];
static int hasDevice;
static char input[4096];
static int inputLength;
static char output[65536];
static int outputLength;

static int hexBytes(const char *text, unsigned char *bytes, int max)
{
    int n = 0;
    while (isxdigit((unsigned char)text[0]) && isxdigit((unsigned char)text[1]) && n < max) {
        char pair[3] = { text[0], text[1], 0 };
        bytes[n++] = (unsigned char)strtoul(pair, NULL, 16);
        text += 2;
    }
    return n;
}

/* Loads the memory image when the setting names a file other than the one loaded. */
static void loadDevice(void)
{
    const char *path = getenv("STUB_DEVICE");
    char line[4096], kind[4], cmd[64], data[2 * MAX_BYTES + 2];
    FILE *f;
    if (path == NULL || path[0] == '\0') { hasDevice = 0; loadedPath[0] = '\0'; return; }
    if (hasDevice && strcmp(path, loadedPath) == 0) return;
    f = fopen(path, "r");
    hasDevice = f != NULL;
    entryCount = 0;
    snprintf(loadedPath, sizeof(loadedPath), "%s", path);
    if (f == NULL) return;
    while (fgets(line, sizeof(line), f) != NULL && entryCount < MAX_ENTRIES) {
        struct entry *e = &entries[entryCount];
        int offset = 0, fields;
        e->bits = e->mask = 0;
        fields = sscanf(line, "%3s %63s %1025s %d %x/%x", kind, cmd, data, &offset, &e->bits, &e->mask);
        if (fields < 3 || (kind[0] != 'R' && kind[0] != 'W') || kind[1] != '\0') continue;
        e->kind = kind[0];
        e->cmdLength = hexBytes(cmd, e->cmd, sizeof(e->cmd));
        e->dataLength = hexBytes(data, e->data, MAX_BYTES);
        e->offset = offset;
        entryCount++;
    }
    fclose(f);
}

static struct entry *find(char kind, const unsigned char *cmd, int length, int exact)
{
    struct entry *best = NULL;
    int i;
    for (i = 0; i < entryCount; i++) {
        struct entry *e = &entries[i];
        if (e->kind != kind || e->cmdLength > length || (exact && e->cmdLength != length)) continue;
        if (memcmp(e->cmd, cmd, e->cmdLength) != 0) continue;
        if (best == NULL || e->cmdLength > best->cmdLength) best = e;
    }
    return best;
}

static void reply(int mode, int status, const unsigned char *payload, int length)
{
    int i;
    if (outputLength + 20 + 2 * length >= (int)sizeof(output)) return;
    outputLength += sprintf(output + outputLength, "%02X%06X%08X", mode, status, length);
    for (i = 0; i < length; i++) outputLength += sprintf(output + outputLength, "%02X", payload[i]);
    outputLength += sprintf(output + outputLength, "\r\n");
}

static void command(const unsigned char *frame, int length)
{
    unsigned char check = 0;
    struct entry *r, *w;
    int i;
    for (i = 0; i < length; i++) check ^= frame[i];
    if (length < 2 || check != 0) { reply(0, STATUS_INVREQ, NULL, 0); return; }
    length--;                                        /* the check byte */
    loadDevice();                                    /* the setting may name another transmitter */
    if (!hasDevice) { reply(0, STATUS_NORESP, NULL, 0); return; }
    w = find('W', frame, length, 0);
    r = find('R', frame, length, 0);
    if (w != NULL && (r == NULL || w->cmdLength >= r->cmdLength)) {
        /* Every W line of that command is applied: one value can stand in several reads. */
        struct entry *first = NULL;
        for (i = 0; i < entryCount; i++) {
            struct entry *e = &entries[i], *target;
            int n = length - w->cmdLength;
            if (e->kind != 'W' || e->cmdLength != w->cmdLength || memcmp(e->cmd, w->cmd, w->cmdLength) != 0) continue;
            target = find('R', e->data, e->dataLength, 1);
            if (target == NULL) continue;
            if (e->offset + n > target->dataLength) n = target->dataLength - e->offset;
            if (e->mask != 0 && e->offset < target->dataLength)
                target->data[e->offset] = (unsigned char)((target->data[e->offset] & ~e->mask) | (e->bits & e->mask));
            else if (e->mask == 0 && n > 0) memcpy(target->data + e->offset, frame + w->cmdLength, n);
            if (first == NULL) first = target;
        }
        if (first == NULL) { reply(0, STATUS_INVREQ, NULL, 0); return; }
        reply(0, 0, first->data, first->dataLength);
    } else if (r != NULL) {
        reply(0, 0, r->data, r->dataLength);
    } else {
        reply(0, STATUS_INVREQ, NULL, 0);
    }
}

static void line(const char *text, int length)
{
    unsigned char frame[MAX_BYTES];
    if (length == 1 && text[0] == 0x0B) {
        const char *version = getenv("STUB_CARD_VERSION");
        int n = hexBytes(version != NULL ? version : "0210", frame, 2);
        reply(0, 0, frame, n);
    } else if (length == 1 && text[0] == 0x09) {
        frame[0] = 0;
        reply(0, 0, frame, 1);
    } else if (length == 1 && text[0] == 0x0C) {
        outputLength = 0;
        reply(0, STATUS_ABORT, NULL, 0);
    } else {
        command(frame, hexBytes(text, frame, length / 2 < MAX_BYTES ? length / 2 : MAX_BYTES));
    }
}

int device_open(const char *name)
{
    if (name == NULL || strncmp(name, "COM", 3) != 0 || strcmp(name, "COM0:") == 0) return -1;
    pthread_mutex_lock(&lock);
    loadDevice();
    inputLength = outputLength = 0;
    pthread_mutex_unlock(&lock);
    return HANDLE;
}

int device_write(int handle, const void *buffer, int size, int *written)
{
    const char *bytes = buffer;
    int i;
    if (handle != HANDLE) return 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < size; i++) {
        if (inputLength < (int)sizeof(input)) input[inputLength++] = bytes[i];
        if (inputLength >= 2 && input[inputLength - 2] == '\r' && input[inputLength - 1] == '\n') {
            line(input, inputLength - 2);
            inputLength = 0;
        }
    }
    pthread_mutex_unlock(&lock);
    *written = size;
    return 1;
}

/* Gives what the card has sent; like the port's read timeout, it waits a little when empty. */
int device_read(int handle, void *buffer, int size, int *read)
{
    int n;
    if (handle != HANDLE) return 0;
    pthread_mutex_lock(&lock);
    if (outputLength == 0) {
        pthread_mutex_unlock(&lock);
        usleep(50000);
        pthread_mutex_lock(&lock);
    }
    n = outputLength < size ? outputLength : size;
    memcpy(buffer, output, n);
    memmove(output, output + n, outputLength - n);
    outputLength -= n;
    pthread_mutex_unlock(&lock);
    *read = n;
    return 1;
}

int device_close(int handle)
{
    if (handle != HANDLE) return 0;
    pthread_mutex_lock(&lock);
    inputLength = outputLength = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}
