/*
 * Stand-in for the native player engines (engine_VLC.dll plays files, engine_GPL-Mpeg2.dll
 * plays DVD folders). It is not a real engine: it shows no picture and plays no sound. It asks
 * ffprobe for a movie's size, length and chapters, and keeps a position that runs with the clock
 * while playing. Build it with ENGINE_NAME set and with FILE_ENGINE or DVD_ENGINE defined.
 */

#include <dirent.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

#define MAX_CHAPTERS 256

/* The movie open now; s_path is NULL when there is none. Times are in milliseconds. */
static char *s_path;
static int s_width;
static int s_height;
static int s_length;
static int s_chapters[MAX_CHAPTERS];
static int s_numChapters;

/* The position is s_position at the clock time s_since, and runs on from there while playing. */
static int s_playing;
static double s_position;
static double s_since;

static float s_volume = 0.5f;
static int s_muted;
static int s_filter;

static void Report(const char *format, ...)
{
	va_list args;

	fprintf(stderr, "engine %s: ", ENGINE_NAME);
	va_start(args, format);
	vfprintf(stderr, format, args);
	va_end(args);
	fputc('\n', stderr);
	fflush(stderr);
}

static double Now(void)
{
	struct timespec now;

	clock_gettime(CLOCK_MONOTONIC, &now);
	return now.tv_sec * 1000.0 + now.tv_nsec / 1000000.0;
}

static double CurrentPosition(void)
{
	double position = s_position;

	if (s_playing)
	{
		position += Now() - s_since;
	}
	return position < s_length ? position : s_length;
}

static void MoveTo(double position)
{
	if (position < 0.0)
	{
		position = 0.0;
	}
	s_position = position < s_length ? position : s_length;
	s_since = Now();
}

/* The chapter the position is in: the last one starting at or before it. */
static int CurrentChapter(void)
{
	double position = CurrentPosition();
	int chapter = 0;

	while (chapter + 1 < s_numChapters && s_chapters[chapter + 1] <= position)
	{
		chapter++;
	}
	return chapter;
}

static void ClearMovie(void)
{
	free(s_path);
	s_path = NULL;
	s_width = 0;
	s_height = 0;
	s_length = 0;
	s_numChapters = 0;
	s_playing = 0;
	s_position = 0.0;
}

/* Turns backslashes into slashes in a copy of the path. */
static char *CopyPath(const char *path)
{
	char *copy = strdup(path);
	char *p;

	for (p = copy; p != NULL && *p != '\0'; p++)
	{
		if (*p == '\\')
		{
			*p = '/';
		}
	}
	return copy;
}

/*
 * Asks ffprobe about the movie file at path and keeps its size, length and chapters. It runs
 * without a shell, so any path is safe. The answer is refused when it names no video stream.
 */
static int Probe(char *path)
{
	char *argv[] = { "ffprobe", "-v", "quiet", "-select_streams", "v:0", "-show_entries",
		"stream=width,height:format=duration:chapter=start_time", "-of", "default=nw=1",
		"-i", path, NULL };
	int fds[2];
	pid_t child;
	FILE *answer;
	char line[256];
	double value;

	if (pipe(fds) != 0)
	{
		return 0;
	}
	child = fork();
	if (child < 0)
	{
		close(fds[0]);
		close(fds[1]);
		return 0;
	}
	if (child == 0)
	{
		dup2(fds[1], STDOUT_FILENO);
		close(fds[0]);
		close(fds[1]);
		execvp("ffprobe", argv);
		_exit(127);
	}
	close(fds[1]);
	answer = fdopen(fds[0], "r");
	while (answer != NULL && fgets(line, sizeof line, answer) != NULL)
	{
		if (sscanf(line, "width=%d", &s_width) == 1 || sscanf(line, "height=%d", &s_height) == 1)
		{
			continue;
		}
		if (sscanf(line, "duration=%lf", &value) == 1)
		{
			s_length = (int)(value * 1000.0 + 0.5);
		}
		else if (sscanf(line, "start_time=%lf", &value) == 1 && s_numChapters < MAX_CHAPTERS)
		{
			s_chapters[s_numChapters++] = (int)(value * 1000.0 + 0.5);
		}
	}
	if (answer != NULL)
	{
		fclose(answer);
	}
	else
	{
		close(fds[0]);
	}
	while (waitpid(child, NULL, 0) < 0 && errno == EINTR)
	{
	}
	if (s_width <= 0 || s_height <= 0)
	{
		ClearMovie();
		return 0;
	}
	if (s_numChapters == 0)
	{
		s_chapters[0] = 0;
		s_numChapters = 1;
	}
	return 1;
}

/* The alphabetically first .VOB file in the folder, whatever the case of its extension. */
static char *FirstVob(const char *folder)
{
	DIR *dir = opendir(folder);
	struct dirent *entry;
	char *first = NULL;
	char *path;
	size_t length;

	if (dir == NULL)
	{
		return NULL;
	}
	while ((entry = readdir(dir)) != NULL)
	{
		length = strlen(entry->d_name);
		if (length > 4 && strcasecmp(entry->d_name + length - 4, ".vob") == 0
			&& (first == NULL || strcmp(entry->d_name, first) < 0))
		{
			free(first);
			first = strdup(entry->d_name);
		}
	}
	closedir(dir);
	if (first == NULL)
	{
		return NULL;
	}
	path = malloc(strlen(folder) + strlen(first) + 2);
	if (path != NULL)
	{
		sprintf(path, "%s/%s", folder, first);
	}
	free(first);
	return path;
}

unsigned char SupportFilePlayback(void)
{
#ifdef FILE_ENGINE
	return 1;
#else
	return 0;
#endif
}

unsigned char SupportDVDPlayback(void)
{
#ifdef DVD_ENGINE
	return 1;
#else
	return 0;
#endif
}

int Initialize(void *window, int border)
{
	Report("Initialize %p %d", window, border);
	return 1;
}

int Finalize(void)
{
	ClearMovie();
	Report("Finalize");
	return 1;
}

int OpenMovieFile(const char *path)
{
	char *file = CopyPath(path);

	ClearMovie();
	if (file == NULL || !Probe(file))
	{
		Report("OpenMovieFile %s refused", path);
		free(file);
		return 0;
	}
	s_path = file;
	Report("OpenMovieFile %s: %dx%d, %d ms, %d chapters", s_path, s_width, s_height, s_length,
		s_numChapters);
	return 1;
}

/* The movie is the first .VOB file of the folder; the folder's path is its id. */
int OpenDVD(const char *videoTsFolder)
{
	char *folder = CopyPath(videoTsFolder);
	char *file = folder != NULL ? FirstVob(folder) : NULL;
	int opened;

	ClearMovie();
	opened = file != NULL && Probe(file);
	free(file);
	if (!opened)
	{
		Report("OpenDVD %s refused", videoTsFolder);
		free(folder);
		return 0;
	}
	s_path = folder;
	Report("OpenDVD %s: %dx%d, %d ms, %d chapters", s_path, s_width, s_height, s_length,
		s_numChapters);
	return 1;
}

int CloseMovie(void)
{
	if (s_path == NULL)
	{
		return 0;
	}
	ClearMovie();
	Report("CloseMovie");
	return 1;
}

int Play(void)
{
	if (s_path == NULL)
	{
		return 0;
	}
	MoveTo(CurrentPosition());
	s_playing = 1;
	Report("Play");
	return 1;
}

int Pause(void)
{
	if (s_path == NULL)
	{
		return 0;
	}
	MoveTo(CurrentPosition());
	s_playing = 0;
	Report("Pause");
	return 1;
}

int Stop(void)
{
	if (s_path == NULL)
	{
		return 0;
	}
	s_playing = 0;
	MoveTo(0.0);
	Report("Stop");
	return 1;
}

int PrevChapter(void)
{
	int chapter;

	if (s_path == NULL)
	{
		return 0;
	}
	chapter = CurrentChapter();
	chapter = chapter > 0 ? chapter - 1 : 0;
	MoveTo(s_chapters[chapter]);
	Report("PrevChapter to %d", chapter + 1);
	return 1;
}

int NextChapter(void)
{
	int chapter;

	if (s_path == NULL)
	{
		return 0;
	}
	chapter = CurrentChapter();
	chapter = chapter + 1 < s_numChapters ? chapter + 1 : chapter;
	MoveTo(s_chapters[chapter]);
	Report("NextChapter to %d", chapter + 1);
	return 1;
}

int GotoTitle(void)
{
	if (s_path == NULL)
	{
		return 0;
	}
	MoveTo(0.0);
	Report("GotoTitle");
	return 1;
}

/* Chapters are counted from 1. */
int GotoChapter(int chapter)
{
	if (s_path == NULL || chapter < 1 || chapter > s_numChapters)
	{
		return 0;
	}
	MoveTo(s_chapters[chapter - 1]);
	Report("GotoChapter %d", chapter);
	return 1;
}

int GetNumChapters(void)
{
	return s_numChapters;
}

int SetTransformFilter(int filter)
{
	s_filter = filter;
	Report("SetTransformFilter %d", filter);
	return 1;
}

/* The position is a fraction of the movie's length. */
int SetPosition(float position)
{
	if (s_path == NULL)
	{
		return 0;
	}
	MoveTo(position * (double)s_length);
	Report("SetPosition %.3f", position);
	return 1;
}

float GetPosition(void)
{
	if (s_path == NULL || s_length <= 0)
	{
		return 0.0f;
	}
	return (float)(CurrentPosition() / s_length);
}

int SetVolume(float volume)
{
	s_volume = volume;
	Report("SetVolume %.2f", volume);
	return 1;
}

float GetVolume(void)
{
	return s_volume;
}

int Mute(void)
{
	s_muted = 1;
	Report("Mute");
	return 1;
}

int UnMute(void)
{
	s_muted = 0;
	Report("UnMute");
	return 1;
}

int GetMovieLength(void)
{
	return s_length;
}

int GetMovieWidth(void)
{
	return s_width;
}

int GetMovieHeight(void)
{
	return s_height;
}

int GoFullScreen(void *window)
{
	Report("GoFullScreen %p", window);
	return 1;
}

void WindowSizeChange(void)
{
	Report("WindowSizeChange");
}

const char *GetMovieId(void)
{
	return s_path;
}
