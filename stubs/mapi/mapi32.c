/* Stands in for the system's Simple MAPI library (MAPI32.DLL) and the mail program behind it, which cannot be
   had here. MAPISendMail writes the message (subject, note, recipients, attachments in base64) as an .eml file
   into the folder named by the environment variable MAIL_OUTBOX (default: "dravaVex Outbox" in the temp folder)
   and returns SUCCESS_SUCCESS. Attachment paths written with '\' are read with '/'. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/time.h>

typedef uint32_t ULONG;

typedef struct
{
	ULONG ulReserved, flFlags, nPosition;
	char *lpszPathName, *lpszFileName;
	void *lpFileType;
} MapiFileDesc;

typedef struct
{
	ULONG ulReserved, ulRecipClass;
	char *lpszName, *lpszAddress;
	ULONG ulEIDSize;
	void *lpEntryID;
} MapiRecipDesc;

typedef struct
{
	ULONG ulReserved;
	char *lpszSubject, *lpszNoteText, *lpszMessageType, *lpszDateReceived, *lpszConversationID;
	ULONG flFlags;
	MapiRecipDesc *lpOriginator;
	ULONG nRecipCount;
	MapiRecipDesc *lpRecips;
	ULONG nFileCount;
	MapiFileDesc *lpFiles;
} MapiMessage;

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11
#define BOUNDARY "=_outbox_part"

static const char digits[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

static void base64(FILE *out, const unsigned char *p, size_t n)
{
	for (size_t i = 0; i < n; i += 3)
	{
		unsigned long v = (unsigned long)p[i] << 16 | (i + 1 < n ? p[i + 1] << 8 : 0) | (i + 2 < n ? p[i + 2] : 0);
		fputc(digits[v >> 18 & 63], out);
		fputc(digits[v >> 12 & 63], out);
		fputc(i + 1 < n ? digits[v >> 6 & 63] : '=', out);
		fputc(i + 2 < n ? digits[v & 63] : '=', out);
	}
}

/* Plain ASCII as is, anything else as an RFC 2047 encoded word. */
static void text(FILE *out, const char *s)
{
	if (!s)
		return;
	for (const char *c = s; *c; c++)
		if ((unsigned char)*c > 126)
		{
			fputs("=?utf-8?B?", out);
			base64(out, (const unsigned char *)s, strlen(s));
			fputs("?=", out);
			return;
		}
	fputs(s, out);
}

static char *unix_path(const char *path)
{
	char *p = strdup(path);
	for (char *c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	return p;
}

static void make_dirs(char *path)
{
	for (char *c = path + 1; *c; c++)
		if (*c == '/')
		{
			*c = 0;
			mkdir(path, 0777);
			*c = '/';
		}
	mkdir(path, 0777);
}

ULONG MAPISendMail(uintptr_t lhSession, uintptr_t ulUIParam, MapiMessage *lpMessage, ULONG flFlags, ULONG ulReserved)
{
	char outbox[4096], name[4200], stamp[32];
	const char *env = getenv("MAIL_OUTBOX");
	if (env && *env)
		snprintf(outbox, sizeof outbox, "%s", env);
	else
		snprintf(outbox, sizeof outbox, "%s/dravaVex Outbox", getenv("TMPDIR") && *getenv("TMPDIR") ? getenv("TMPDIR") : "/tmp");
	for (ULONG i = 0; i < lpMessage->nFileCount; i++)
	{
		char *path = unix_path(lpMessage->lpFiles[i].lpszPathName);
		int missing = access(path, R_OK);
		free(path);
		if (missing)
			return MAPI_E_ATTACHMENT_NOT_FOUND;
	}
	make_dirs(outbox);
	struct timeval now;
	gettimeofday(&now, NULL);
	strftime(stamp, sizeof stamp, "%Y%m%d-%H%M%S", localtime(&now.tv_sec));
	snprintf(name, sizeof name, "%s/%s-%06ld.eml", outbox, stamp, (long)now.tv_usec);
	FILE *out = fopen(name, "wb");
	if (!out)
		return MAPI_E_FAILURE;

	static const char *classes[] = { "", "To", "Cc", "Bcc" };
	for (ULONG c = 1; c < 4; c++)
	{
		int count = 0;
		for (ULONG i = 0; i < lpMessage->nRecipCount; i++)
		{
			MapiRecipDesc *r = &lpMessage->lpRecips[i];
			const char *address = r->lpszAddress && *r->lpszAddress ? r->lpszAddress : r->lpszName;
			if (r->ulRecipClass != c || !address)
				continue;
			if (!strncmp(address, "SMTP:", 5))
				address += 5;
			if (count++)
				fputs(", ", out);
			else
				fprintf(out, "%s: ", classes[c]);
			fputs(address, out);
		}
		if (count)
			fputs("\r\n", out);
	}
	fputs("Subject: ", out);
	text(out, lpMessage->lpszSubject);
	strftime(stamp, sizeof stamp, "%a, %d %b %Y %H:%M:%S GMT", gmtime(&now.tv_sec));
	fprintf(out, "\r\nDate: %s\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" BOUNDARY "\"\r\n\r\n", stamp);
	fputs("--" BOUNDARY "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n", out);
	for (const char *c = lpMessage->lpszNoteText; c && *c; c++)
	{
		if (*c == '\n' && (c == lpMessage->lpszNoteText || c[-1] != '\r'))
			fputc('\r', out);
		fputc(*c, out);
	}
	fputs("\r\n", out);
	for (ULONG i = 0; i < lpMessage->nFileCount; i++)
	{
		MapiFileDesc *f = &lpMessage->lpFiles[i];
		char *path = unix_path(f->lpszPathName);
		const char *file = f->lpszFileName && *f->lpszFileName ? f->lpszFileName : strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
		fputs("--" BOUNDARY "\r\nContent-Type: application/octet-stream; name=\"", out);
		text(out, file);
		fputs("\"\r\nContent-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"", out);
		text(out, file);
		fputs("\"\r\n\r\n", out);
		FILE *in = fopen(path, "rb");
		unsigned char line[57];
		size_t n;
		while (in && (n = fread(line, 1, sizeof line, in)) > 0)
		{
			base64(out, line, n);
			fputs("\r\n", out);
		}
		if (in)
			fclose(in);
		free(path);
	}
	fputs("--" BOUNDARY "--\r\n", out);
	fclose(out);
	return SUCCESS_SUCCESS;
}
