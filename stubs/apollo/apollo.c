/* Stand-in for the native IIPS predownload library "apollo": one new version, downloaded inline in steps of the speed set. */
#include <stdlib.h>

typedef struct { unsigned int Major, Minor, Patch, Build; } PREAPPVERSION;
typedef struct { PREAPPVERSION Version; unsigned int TotalSize; } NEWPREDOWNLOADINFO;

typedef void (*InfoFunc)(void *handle, NEWPREDOWNLOADINFO *info);
typedef void (*ProgressFunc)(void *handle, unsigned int current, unsigned int total);
typedef void (*ErrorFunc)(void *handle, unsigned int code);
typedef void (*SuccessFunc)(void *handle, PREAPPVERSION *version);
typedef void (*StopFunc)(void *handle);

typedef struct {
	InfoFunc info; ProgressFunc progress; ErrorFunc error; SuccessFunc success; StopFunc stop;
	void *handle;
} CallBack;

enum { IDLE, RUNNING, PAUSED, STOPPED, DONE };
enum { ERROR_NOT_INITED = 0x0A01 };

typedef struct {
	CallBack *cb;
	unsigned int speed, sessions, interval, current, lastError;
	unsigned char closeThread, doAction;
	int state;
} PreDownloader;

static const NEWPREDOWNLOADINFO newInfo = { { 1, 2, 0, 7 }, 4096 };

/* The host's part: the native predownloader the game gets from the IIPS runtime. */
PreDownloader *CreateDataPreDownloader(void)
{
	PreDownloader *p = calloc(1, sizeof(PreDownloader));
	p->doAction = 1;
	return p;
}

unsigned int GetPreDownloadLastError(PreDownloader *p) { return p->lastError; }

CallBack *CreateDataPredownloaderCallBack(InfoFunc info, ProgressFunc progress, ErrorFunc error,
	SuccessFunc success, StopFunc stop, void *handle)
{
	CallBack *cb = malloc(sizeof(CallBack));
	cb->info = info; cb->progress = progress; cb->error = error; cb->success = success; cb->stop = stop;
	cb->handle = handle;
	return cb;
}

void DestroyDataPredownloaderCallBack(CallBack *cb) { free(cb); }

void *GetDataPredownloaderCallBackGCHandle(CallBack *cb) { return cb->handle; }

unsigned char InitDataPreDownloader(PreDownloader *p, CallBack *cb)
{
	if (cb == NULL) return 0;
	p->cb = cb;
	p->state = IDLE;
	return 1;
}

unsigned char UnInitDataPreDownloader(PreDownloader *p)
{
	if (p->cb == NULL) return 0;
	p->cb = NULL;
	p->state = IDLE;
	return 1;
}

static void Download(PreDownloader *p)
{
	while (p->state == RUNNING && p->current < newInfo.TotalSize) {
		unsigned int step = p->speed == 0 ? newInfo.TotalSize : p->speed;
		p->current = newInfo.TotalSize - p->current < step ? newInfo.TotalSize : p->current + step;
		p->cb->progress(p->cb->handle, p->current, newInfo.TotalSize);
	}
	if (p->state == RUNNING) {
		PREAPPVERSION version = newInfo.Version;
		p->state = DONE;
		p->cb->success(p->cb->handle, &version);
	}
}

void StartPreDownloadService(PreDownloader *p)
{
	NEWPREDOWNLOADINFO info = newInfo;
	if (p->cb == NULL) {
		p->lastError = ERROR_NOT_INITED;
		return;
	}
	p->current = 0;
	p->state = RUNNING;
	p->cb->info(p->cb->handle, &info);
	if (p->doAction) Download(p);
}

void StopPreDownloadService(PreDownloader *p)
{
	if (p->cb == NULL) return;
	p->state = STOPPED;
	p->cb->stop(p->cb->handle);
}

void PausePreDownloadService(PreDownloader *p, unsigned char closeThread)
{
	if (p->state != RUNNING) return;
	p->state = PAUSED;
	p->closeThread = closeThread;
}

void ResumePreDownloadService(PreDownloader *p)
{
	if (p->state != PAUSED) return;
	p->state = RUNNING;
	if (p->doAction) Download(p);
}

void DoDownloadAction(PreDownloader *p, unsigned char doAction)
{
	p->doAction = doAction;
	if (doAction && p->state == RUNNING) Download(p);
}

void SetPreDownloadSpeed(PreDownloader *p, unsigned int speed) { p->speed = speed; }

void SetPreDownloadSessionCount(PreDownloader *p, unsigned int count) { p->sessions = count; }

void SetGetVersionInterval(PreDownloader *p, unsigned int sleepTime) { p->interval = sleepTime; }
