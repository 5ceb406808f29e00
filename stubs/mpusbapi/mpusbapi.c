/*
 * mpusbapi.c - a stand-in, for Linux, for the arm's native USB driver mpusbapi.dll and the arm behind it:
 * a device that is not rebuilt here, so this plain C file plays it.
 *
 * 009's CUsbConnector DllImports "External_DLL/mpusbapi.dll"; the build (a target in 009's project)
 * compiles this file with gcc into External_DLL/mpusbapi.dll.so beside the assemblies, the name
 * .NET on Linux loads for that DllImport. Only the functions the code calls are here.
 *
 * It plays the arm over 64-byte packets: u16 IdPacket (from 1), u16 PacketQuantity, u16 IdCommand,
 * u16 CommandSize, 56 data bytes. The reply to a write waits for the next read (one at a time); a
 * packet with IdPacket 0 gets no reply. A SET (1..n packets) is acknowledged by echoing its header
 * and its payload is remembered under its command; the matching GET (the table below, paired by the
 * names of 004's CJacoStructures.IDCommand) replies with what was remembered, 56 bytes a packet,
 * CommandSize = total length; with nothing remembered, a GET whose request carries data (the automatic
 * test's record) is answered with that data, any other with a plain default (zeros) of its length;
 * but GetClientConfig, before any SetClientConfig and after RestoreFactorySettings, answers with the
 * factory configuration that 004's CClientConfigurations constructor gives, as a real arm always holds one.
 * A few actions change what a GET reports (rules()). Bits 15 (NACK) and 14 (FAIL) are never set.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define PACKET 64
#define HEADER 8
#define DATA 56
#define NONE 0xFFFF

/* CJacoStructures.IDCommand members used here, with their values */
enum
{
    SetClientConfig = 0, GetClientConfig = 1, SetControlMode = 9, GetControlMode = 10, SetOperator = 11,
    GetJointPositions = 15, GetErrorLog = 21, GetLogPosition = 22, GetLogErrorQuantity = 23,
    GetLogPositionQuantity = 24, SetArmLaterality = 34, GetArmLaterality = 35, GetCodeVersion = 36,
    DeleteProtectionZoneList = 37, SetProtectionZoneList = 38, GetProtectionZoneList = 39,
    SetControlMappingCharts = 40, GetControlMappingCharts = 41, GetArmPosition = 44,
    RestoreFactorySettings = 45, SetArmAngularControl = 47, ObtenirControlMapping = 48,
    SetArmCartesianControl = 49, GetQuickStatus = 62, GetPeripheralInformations = 101,
    GetGripperStatusInformation = 103, GetPositioningCartesianInfo = 104, GetPositioningAngularInfo = 105,
    GetCommandCartesianInfo = 106, GetCommandAngularInfo = 107, GetForceCartesianInfo = 108,
    GetForceAngularInfo = 109, GetCurrentAngularInfo = 110, GetCaptorsInfo = 111,
    GetPositionCurrentActuators = 112, ValidateCartesianTransition = 118, GetRealTimePositions = 200,
    WriteTrajectory = 300, EraseTrajectory = 301, StartControlAPI = 302, StopControlAPI = 303,
    GetInfoFIFOTrajectory = 304, GetControlOperator = 306, GetActualTrajectoryInfo = 307,
    WriteBasicTrajectory = 308, GetSingularityVector = 310, ExecuteJacoTest = 400, GetJacoTestStatus = 401,
    SetSpasmFilter = 504, GetSpasmFilter = 505
};

/* Every GET: the command whose remembered payload it returns (NONE: none), the length of its default
 * reply, and whether its request data is an index (set by LoadError / LoadPosition beforehand).
 * Any command not listed is taken as a SET, an action or a page. */
static const struct { uint16_t get, source, length, indexed; } gets[] =
{
    { GetClientConfig,             SetClientConfig,         3040,  0 },
    { GetControlMode,              SetControlMode,          4,     0 },
    { GetJointPositions,           NONE,                    24,    0 },
    { GetErrorLog,                 NONE,                    50200, 1 },
    { GetLogPosition,              NONE,                    1024,  1 },
    { GetLogErrorQuantity,         NONE,                    4,     0 },
    { GetLogPositionQuantity,      NONE,                    4,     0 },
    { GetArmLaterality,            SetArmLaterality,        4,     0 },
    { GetCodeVersion,              NONE,                    52,    0 },
    { GetProtectionZoneList,       SetProtectionZoneList,   4408,  0 },
    { GetControlMappingCharts,     SetControlMappingCharts, 14816, 0 },
    { GetArmPosition,              NONE,                    40,    0 },
    { ObtenirControlMapping,       NONE,                    2468,  0 },
    { GetQuickStatus,              NONE,                    56,    0 },
    { GetPeripheralInformations,   NONE,                    64,    0 },
    { GetGripperStatusInformation, NONE,                    416,   0 },
    { GetPositioningCartesianInfo, NONE,                    36,    0 },
    { GetPositioningAngularInfo,   NONE,                    36,    0 },
    { GetCommandCartesianInfo,     NONE,                    36,    0 },
    { GetCommandAngularInfo,       NONE,                    36,    0 },
    { GetForceCartesianInfo,       NONE,                    36,    0 },
    { GetForceAngularInfo,         NONE,                    36,    0 },
    { GetCurrentAngularInfo,       NONE,                    36,    0 },
    { GetCaptorsInfo,              NONE,                    56,    0 },
    { GetPositionCurrentActuators, NONE,                    48,    0 },
    { ValidateCartesianTransition, NONE,                    4,     0 },
    { GetRealTimePositions,        NONE,                    1024,  0 },
    { GetInfoFIFOTrajectory,       GetInfoFIFOTrajectory,   8,     0 },
    { GetControlOperator,          SetOperator,             4,     0 },
    { GetActualTrajectoryInfo,     WriteTrajectory,         148,   0 },
    { GetSingularityVector,        NONE,                    40,    0 },
    { ExecuteJacoTest,             NONE,                    56,    0 },
    { GetJacoTestStatus,           ExecuteJacoTest,         56,    0 },
    { GetSpasmFilter,              SetSpasmFilter,          8,     0 },
};

static uint8_t *store[65536];            /* remembered payloads, by command */
static uint16_t store_length[65536];
static uint8_t set_buffer[65536 + DATA]; /* the packets of the SET under way */
static uint8_t reply[PACKET];
static int reply_pending;
static intptr_t last_handle;

static uint16_t u16(const uint8_t *p, int offset) { return (uint16_t)(p[offset] | (p[offset + 1] << 8)); }
static void put16(uint8_t *p, int offset, uint16_t v) { p[offset] = (uint8_t)v; p[offset + 1] = (uint8_t)(v >> 8); }

static void forget(uint16_t cmd)
{
    free(store[cmd]);
    store[cmd] = NULL;
}

static void remember(uint16_t cmd, const uint8_t *data, uint16_t length)
{
    uint8_t *copy = malloc(length ? length : 1);
    memcpy(copy, data, length);
    forget(cmd);
    store[cmd] = copy;
    store_length[cmd] = length;
}

static void remember_int(uint16_t cmd, int32_t value, uint16_t length)
{
    uint8_t data[8] = { 0 };
    memcpy(data, &value, sizeof value);
    remember(cmd, data, length);
}

/* What an action or SET changes beyond its own payload. */
static void rules(uint16_t cmd)
{
    int32_t fifo = 0;
    switch (cmd)
    {
    case StartControlAPI: remember_int(SetOperator, 2, 4); break;          /* ControlOperator.GUI: the API is in control */
    case StopControlAPI: forget(SetOperator); break;
    case SetArmCartesianControl: remember_int(SetControlMode, 0, 4); break; /* 0 cartesian, else angular */
    case SetArmAngularControl: remember_int(SetControlMode, 1, 4); break;
    case WriteTrajectory:
    case WriteBasicTrajectory:                                               /* one more point in the FIFO */
        if (store[GetInfoFIFOTrajectory])
            memcpy(&fifo, store[GetInfoFIFOTrajectory], sizeof fifo);
        remember_int(GetInfoFIFOTrajectory, fifo + 1, 8);
        break;
    case EraseTrajectory: forget(WriteTrajectory); forget(GetInfoFIFOTrajectory); break;
    case DeleteProtectionZoneList: forget(SetProtectionZoneList); break;
    case RestoreFactorySettings:
        for (int i = 0; i < 65536; i++)
            forget((uint16_t)i);
        break;
    }
}

/* The factory client configuration (004's ClientConfigurationInit), in the layout that 009's
 * CSerializationTools reads: five 20-byte strings, then numbers at their offsets; the rest is 0
 * (right-handed, no retract position, no expansion). */
static void factory_client_config(void)
{
    static const char *strings[] = { "DefaultClient", "DefaultClientName", "DefaultOrganizat", "000000000000", "????" };
    static const struct { uint16_t offset; float value; } numbers[] =
    {
        { 104, 0.15f }, { 108, 0.6f }, { 112, 0.8f }, { 116, 2 }, { 120, 20 }, /* speeds, accelerations, force */
        { 124, 100 }, { 128, 0.06f }, { 136, 60 }, { 2224, 0.02f }           /* sensibility, drinking height, retract angle, drinking distance */
    };
    uint8_t data[3040] = { 0 };

    for (int i = 0; i < 5; i++)
        memcpy(data + 20 * i, strings[i], strlen(strings[i]));
    for (int i = 0; i < (int)(sizeof numbers / sizeof numbers[0]); i++)
        memcpy(data + numbers[i].offset, &numbers[i].value, sizeof(float));
    remember(SetClientConfig, data, sizeof data);
}

static int nonzero(const uint8_t *p, int length)
{
    for (int i = 0; i < length; i++)
        if (p[i])
            return 1;
    return 0;
}

static void answer_get(int row, const uint8_t *request)
{
    uint16_t k = u16(request, 0), cmd = u16(request, 4);
    const uint8_t *payload = NULL;
    uint16_t length = gets[row].length;

    if (cmd == GetClientConfig && !store[SetClientConfig])
        factory_client_config();
    if (gets[row].source != NONE && store[gets[row].source])
    {
        payload = store[gets[row].source];
        length = store_length[gets[row].source];
    }
    else if (!gets[row].indexed && nonzero(request + HEADER, DATA))
    {
        /* a request that carries data (the automatic test's record) is answered with it, and kept */
        remember(cmd, request + HEADER, DATA);
        payload = store[cmd];
        length = DATA;
    }

    memset(reply, 0, PACKET);
    put16(reply, 0, k);
    put16(reply, 2, (uint16_t)((length + DATA - 1) / DATA));
    put16(reply, 4, cmd & 0x3FFF);
    put16(reply, 6, length);
    if (payload && k >= 1 && (uint32_t)(k - 1) * DATA < length)
    {
        uint32_t offset = (uint32_t)(k - 1) * DATA;
        memcpy(reply + HEADER, payload + offset, length - offset < DATA ? length - offset : DATA);
    }
}

static void take_set(const uint8_t *request)
{
    uint16_t k = u16(request, 0), n = u16(request, 2), cmd = u16(request, 4), size = u16(request, 6);

    memset(reply, 0, PACKET);
    memcpy(reply, request, HEADER);
    put16(reply, 4, cmd & 0x3FFF);

    if ((uint32_t)k * DATA <= sizeof set_buffer)
        memcpy(set_buffer + (k - 1) * DATA, request + HEADER, DATA);
    if (k == n)
    {
        if (size == 0)
            remember(cmd, request + HEADER, DATA); /* an action: its 56 data bytes */
        else
            remember(cmd, set_buffer, size);
        rules(cmd);
    }
}

int32_t _MPUSBGetDLLVersion(void)
{
    return 1;
}

int32_t _MPUSBGetDeviceCount(const char *vid_pid)
{
    (void)vid_pid;
    return 1;
}

void *_MPUSBOpen(int32_t instance, const char *vid_pid, const char *pEP, int32_t dwDir, int32_t dwReserved)
{
    (void)instance; (void)vid_pid; (void)pEP; (void)dwDir; (void)dwReserved;
    return (void *)++last_handle;
}

intptr_t _MPUSBWrite(void *handle, const uint8_t *pData, int32_t dwLen, int32_t *pLength, int32_t dwMilliseconds)
{
    (void)handle; (void)dwMilliseconds;
    if (dwLen < PACKET)
        return 0;
    *pLength = PACKET;
    reply_pending = 0; /* a new write replaces an unread reply */
    if (u16(pData, 0) == 0)
        return 1;

    int row = -1;
    for (int i = 0; i < (int)(sizeof gets / sizeof gets[0]); i++)
        if (gets[i].get == u16(pData, 4))
            row = i;
    if (row >= 0)
        answer_get(row, pData);
    else
        take_set(pData);
    reply_pending = 1;
    return 1;
}

intptr_t _MPUSBRead(void *handle, uint8_t *pData, int32_t dwLen, int32_t *pLength, int32_t dwMilliseconds)
{
    (void)handle; (void)dwMilliseconds;
    if (!reply_pending || dwLen < PACKET)
    {
        *pLength = 0;
        return 0;
    }
    memcpy(pData, reply, PACKET);
    *pLength = PACKET;
    reply_pending = 0;
    return 1;
}

int32_t _MPUSBClose(void *handle)
{
    (void)handle;
    return 1;
}
