/*
 * Stand-in for winmm.dll's MCI string interface (mciSendStringA) and for
 * kernel32.dll's GetShortPathName, as Player sends them.  There is no sound
 * card here: "playing" lasts as long as the file would play, and "recording"
 * saves silence as long as the time recorded.  Built as libwinmm.so and
 * libkernel32.so (Mono resolves winmm.dll and kernel32.dll to these names).
 *
 * Commands: open <file> alias <a>, open new type waveaudio alias <a>,
 * set <a> <item> <n> ..., record <a>, save <a> <file>, play <a>,
 * stop <a>|all, close <a>|all, status <a> mode|samplespersec|bitspersample|
 * bytespersec|channels|length.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <dirent.h>
#include <unistd.h>

#define MAXDEV 16

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_CANNOT_LOAD_DRIVER 266
#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_OUTOFMEMORY 264
#define MCIERR_DUPLICATE_ALIAS 289
#define MCIERR_FILE_NOT_SAVED 286

struct device {
	char alias[64];
	int used;
	int channels, samplespersec, bytespersec, alignment, bitspersample;
	double seconds;      /* length of the opened file */
	int mode;            /* 0 stopped, 1 playing, 2 recording */
	double started;      /* when play/record began */
};

static struct device devs[MAXDEV];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static double now(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec + ts.tv_nsec / 1e9;
}

static struct device *find(const char *alias)
{
	int i;
	for (i = 0; i < MAXDEV; i++)
		if (devs[i].used && strcasecmp(devs[i].alias, alias) == 0)
			return &devs[i];
	return NULL;
}

static struct device *add(const char *alias)
{
	int i;
	for (i = 0; i < MAXDEV; i++)
		if (!devs[i].used) {
			memset(&devs[i], 0, sizeof devs[i]);
			devs[i].used = 1;
			snprintf(devs[i].alias, sizeof devs[i].alias, "%s", alias);
			return &devs[i];
		}
	return NULL;
}

/* mode of a device, ending a play whose time is over */
static int mode(struct device *d)
{
	if (d->mode == 1 && now() - d->started >= d->seconds)
		d->mode = 0;
	return d->mode;
}

/* names are not case-sensitive on Windows: take each part of the path as it stands on disk */
static void nocase(char *path)
{
	char *name = path, *end, keep;
	struct dirent *e;
	DIR *dir;
	if (access(path, F_OK) == 0)
		return;
	while (*name) {
		if (*name == '/') {
			name++;
			continue;
		}
		end = name + strcspn(name, "/");
		keep = *end;
		*end = 0;
		if (name == path)
			dir = opendir(".");
		else if (name == path + 1)
			dir = opendir("/");
		else {
			name[-1] = 0;
			dir = opendir(path);
			name[-1] = '/';
		}
		while (dir && (e = readdir(dir)))
			if (!strcasecmp(e->d_name, name)) {
				strcpy(name, e->d_name);
				break;
			}
		if (dir)
			closedir(dir);
		*end = keep;
		name = end;
	}
}

/* Windows path as given (backslashes, maybe quoted) to a path here */
static void unixpath(char *path)
{
	char *p;
	size_t n = strlen(path);
	if (n >= 2 && path[0] == '"' && path[n - 1] == '"') {
		memmove(path, path + 1, n - 2);
		path[n - 2] = 0;
	}
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	nocase(path);
}

static uint32_t le(const unsigned char *b, int n)
{
	uint32_t v = 0;
	while (n--)
		v = (v << 8) | b[n];
	return v;
}

/* read the format and length of a RIFF WAVE file */
static int readwav(const char *path, struct device *d)
{
	unsigned char h[16];
	uint32_t size;
	int fmt = 0;
	FILE *f = fopen(path, "rb");
	if (!f)
		return MCIERR_FILE_NOT_FOUND;
	if (fread(h, 1, 12, f) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4)) {
		fclose(f);
		return MCIERR_CANNOT_LOAD_DRIVER;
	}
	while (fread(h, 1, 8, f) == 8) {
		size = le(h + 4, 4);
		if (!memcmp(h, "fmt ", 4) && size >= 16) {
			if (fread(h, 1, 16, f) != 16)
				break;
			d->channels = le(h + 2, 2);
			d->samplespersec = le(h + 4, 4);
			d->bytespersec = le(h + 8, 4);
			d->alignment = le(h + 12, 2);
			d->bitspersample = le(h + 14, 2);
			fmt = 1;
			size -= 16;
		} else if (!memcmp(h, "data", 4) && fmt) {
			d->seconds = d->bytespersec ? (double)size / d->bytespersec : 0;
			fclose(f);
			return 0;
		}
		if (fseek(f, size + (size & 1), SEEK_CUR))
			break;
	}
	fclose(f);
	return MCIERR_CANNOT_LOAD_DRIVER;
}

static void put16(FILE *f, uint32_t v) { fputc(v & 255, f); fputc(v >> 8 & 255, f); }
static void put32(FILE *f, uint32_t v) { put16(f, v & 0xFFFF); put16(f, v >> 16); }

/* write a silent WAV (canonical 44-byte header) as long as the time recorded */
static int savewav(const char *path, struct device *d)
{
	double secs = d->seconds;
	uint32_t n, i;
	FILE *f;
	if (d->mode == 2)
		secs = now() - d->started;
	n = (uint32_t)(secs * d->bytespersec);
	if (d->alignment > 0)
		n -= n % d->alignment;
	f = fopen(path, "wb");
	if (!f)
		return MCIERR_FILE_NOT_SAVED;
	fwrite("RIFF", 1, 4, f); put32(f, 36 + n); fwrite("WAVEfmt ", 1, 8, f);
	put32(f, 16); put16(f, 1); put16(f, d->channels);
	put32(f, d->samplespersec); put32(f, d->bytespersec);
	put16(f, d->alignment); put16(f, d->bitspersample);
	fwrite("data", 1, 4, f); put32(f, n);
	for (i = 0; i < n; i++)
		fputc(0, f);
	fclose(f);
	return 0;
}

static void answer(char *ret, int len, const char *s)
{
	if (ret && len > 0)
		snprintf(ret, len, "%s", s);
}

static int command(char *cmd, char *ret, int len)
{
	char verb[32], alias[64], *rest, *p;
	struct device *d;
	int i, n;

	if (sscanf(cmd, "%31s %63s%n", verb, alias, &n) < 2)
		return MCIERR_UNRECOGNIZED_COMMAND;
	rest = cmd + n;
	while (*rest == ' ')
		rest++;

	if (!strcasecmp(verb, "open")) {
		/* open <file, may hold spaces> alias <a> | open new type waveaudio alias <a> */
		p = strrchr(cmd, ' ');
		if (!p || p - cmd < 6 || strncasecmp(p - 6, " alias", 6))
			return MCIERR_UNRECOGNIZED_COMMAND;
		if (find(p + 1))
			return MCIERR_DUPLICATE_ALIAS;
		p[-6] = 0;
		rest = cmd + 5;
		while (*rest == ' ')
			rest++;
		if (!(d = add(p + 1)))
			return MCIERR_OUTOFMEMORY;
		if (!strncasecmp(rest, "new ", 4)) {
			d->channels = 1; d->samplespersec = 11025; d->bitspersample = 8;
			d->bytespersec = 11025; d->alignment = 1;
			return 0;
		}
		unixpath(rest);
		if ((i = readwav(rest, d)) != 0)
			d->used = 0;
		return i;
	}

	if (!strcasecmp(alias, "all")) {
		for (i = 0; i < MAXDEV; i++) {
			if (!strcasecmp(verb, "close"))
				devs[i].used = 0;
			else if (!strcasecmp(verb, "stop"))
				devs[i].mode = 0;
		}
		return 0;
	}

	if (!(d = find(alias)))
		return MCIERR_INVALID_DEVICE_NAME;

	if (!strcasecmp(verb, "close")) {
		d->used = 0;
	} else if (!strcasecmp(verb, "stop")) {
		if (d->mode == 2)
			d->seconds = now() - d->started;
		d->mode = 0;
	} else if (!strcasecmp(verb, "play")) {
		d->mode = 1;
		d->started = now();
	} else if (!strcasecmp(verb, "record")) {
		d->mode = 2;
		d->started = now();
	} else if (!strcasecmp(verb, "save")) {
		unixpath(rest);
		return savewav(rest, d);
	} else if (!strcasecmp(verb, "set")) {
		/* set <a> bitspersample 16 channels 1 ... format tag pcm wait */
		char item[32];
		int v;
		while (sscanf(rest, "%31s%n", item, &n) == 1) {
			rest += n;
			if (sscanf(rest, "%d%n", &v, &n) != 1)
				continue;
			rest += n;
			if (!strcasecmp(item, "bitspersample")) d->bitspersample = v;
			else if (!strcasecmp(item, "channels")) d->channels = v;
			else if (!strcasecmp(item, "alignment")) d->alignment = v;
			else if (!strcasecmp(item, "samplespersec")) d->samplespersec = v;
			else if (!strcasecmp(item, "bytespersec")) d->bytespersec = v;
		}
	} else if (!strcasecmp(verb, "status")) {
		char s[32];
		if (!strcasecmp(rest, "mode"))
			snprintf(s, sizeof s, "%s", mode(d) == 1 ? "playing" : d->mode == 2 ? "recording" : "stopped");
		else if (!strcasecmp(rest, "samplespersec"))
			snprintf(s, sizeof s, "%d", d->samplespersec);
		else if (!strcasecmp(rest, "bitspersample"))
			snprintf(s, sizeof s, "%d", d->bitspersample);
		else if (!strcasecmp(rest, "bytespersec"))
			snprintf(s, sizeof s, "%d", d->bytespersec);
		else if (!strcasecmp(rest, "channels"))
			snprintf(s, sizeof s, "%d", d->channels);
		else if (!strcasecmp(rest, "alignment"))
			snprintf(s, sizeof s, "%d", d->alignment);
		else if (!strcasecmp(rest, "length"))
			snprintf(s, sizeof s, "%d", (int)(d->seconds * 1000));
		else
			return MCIERR_UNRECOGNIZED_COMMAND;
		answer(ret, len, s);
	} else {
		return MCIERR_UNRECOGNIZED_COMMAND;
	}
	return 0;
}

int mciSendStringA(const char *lpstrCommand, char *lpstrReturnString, int uReturnLength, void *hwndCallback)
{
	char *cmd;
	size_t n;
	int r;

	(void)hwndCallback;
	answer(lpstrReturnString, uReturnLength, "");
	if (!lpstrCommand)
		return MCIERR_UNRECOGNIZED_COMMAND;
	n = strlen(lpstrCommand);
	while (n > 0 && lpstrCommand[n - 1] == ' ')
		n--;
	if (!(cmd = malloc(n + 1)))
		return MCIERR_OUTOFMEMORY;
	memcpy(cmd, lpstrCommand, n);
	cmd[n] = 0;
	pthread_mutex_lock(&lock);
	r = command(cmd, lpstrReturnString, uReturnLength);
	pthread_mutex_unlock(&lock);
	free(cmd);
	return r;
}

/* this system has no short names: the path is its own short path */
int GetShortPathName(const char *lpszLongPath, char *lpszShortPath, int cchBuffer)
{
	int n = (int)strlen(lpszLongPath);
	if (lpszShortPath && cchBuffer > n)
		memcpy(lpszShortPath, lpszLongPath, n + 1);
	return n;
}
