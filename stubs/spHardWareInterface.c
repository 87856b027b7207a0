/*
 * Stand-in for the handheld's native spHardWareInterface.dll (see src/Device.cs).
 * It is not the device: power, beeper, vibrator and trigger calls succeed and do nothing.
 * SpGetSerialNumber gives this machine's host name as the device id.
 * SpStartScan hands over the next line of the file named by TALNOVAN_SCAN_FILE, so a person or
 * a test "scans" by appending a line to that file and pressing the trigger key (F12).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static long scan_offset = 0;

int SpHardWareInit(void) { return 0; }
void SpHardWareDeInit(void) {}
int SpScanPwrOn(void) { return 0; }
int SpScanPwrOff(void) { return 0; }
int SpScanReminder(int mode) { (void)mode; return 0; }
void SpBeeper(int mode) { (void)mode; }
void SpSingleVibrate(void) {}
void SpSetTrigger(int mode) { (void)mode; }

int SpGetSerialNumber(unsigned char *sernum, int *len)
{
    char name[256];
    if (gethostname(name, sizeof name) != 0)
        return 0;
    name[sizeof name - 1] = '\0';
    int n = (int)strlen(name);
    if (n > *len)
        n = *len;
    memcpy(sernum, name, n);
    *len = n;
    return 1;
}

int SpStartScan(unsigned char *barCode, int barLen)
{
    const char *path = getenv("TALNOVAN_SCAN_FILE");
    barCode[0] = '\0';
    if (path == NULL || barLen < 2)
        return 0;
    FILE *f = fopen(path, "rb");
    if (f == NULL)
        return 0;
    int n = 0;
    if (fseek(f, scan_offset, SEEK_SET) == 0 && fgets((char *)barCode, barLen, f) != NULL) {
        n = (int)strlen((char *)barCode);
        scan_offset += n;
    }
    fclose(f);
    return n;
}
