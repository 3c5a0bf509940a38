/*
 * Stand-in for the native ColorCode 3-D filter. It is not the real filter: it converts no
 * pictures, but keeps each value it is given and writes one line per call to stderr.
 */

#include <stdio.h>
#include <string.h>

/* The handle GetTransformFilter gives for the one filter there is. */
#define FILTER_HANDLE 0x3D

static const char *s_source = "Interlace";
static const char *s_destination = "ColorCode3D";
static int s_leftFirst = 1;
static int s_stereoWindow;
static unsigned int s_dynamicWindow;
static float s_gamma = 1.0f;
static int s_border;
static unsigned char s_preRed[256];
static unsigned short s_preGreenBlue[256 * 256];
static unsigned char s_postRed[256];
static unsigned short s_postGreenBlue[256 * 256];

static void Report(const char *call)
{
	fprintf(stderr, "ColorCode3DFilter: %s\n", call);
	fflush(stderr);
}

static int SetSource(const char *source)
{
	s_source = source;
	fprintf(stderr, "ColorCode3DFilter: Source%s\n", source);
	fflush(stderr);
	return 1;
}

static int SetDestination(const char *destination)
{
	s_destination = destination;
	fprintf(stderr, "ColorCode3DFilter: Destination%s\n", destination);
	fflush(stderr);
	return 1;
}

/* The green and blue table is 256 by 256 entries, row after row. */
static void ReportLut(const char *call, const unsigned char *red, const unsigned short *greenBlue)
{
	fprintf(stderr, "ColorCode3DFilter: %s %u %u %u\n", call, red[128], red[255],
		greenBlue[255 * 256 + 255]);
	fflush(stderr);
}

int GetTransformFilter(void)
{
	Report("GetTransformFilter");
	return FILTER_HANDLE;
}

int SetPreLut(const unsigned char *red, const unsigned short *greenBlue)
{
	memcpy(s_preRed, red, sizeof s_preRed);
	memcpy(s_preGreenBlue, greenBlue, sizeof s_preGreenBlue);
	ReportLut("SetPreLut", red, greenBlue);
	return 1;
}

int SetPostLut(const unsigned char *red, const unsigned short *greenBlue)
{
	memcpy(s_postRed, red, sizeof s_postRed);
	memcpy(s_postGreenBlue, greenBlue, sizeof s_postGreenBlue);
	ReportLut("SetPostLut", red, greenBlue);
	return 1;
}

int SourceInterlace(void)
{
	return SetSource("Interlace");
}

int SourceSideBySide(void)
{
	return SetSource("SideBySide");
}

int SourceOverUnder(void)
{
	return SetSource("OverUnder");
}

int SourceOverUnderFullSize(void)
{
	return SetSource("OverUnderFullSize");
}

int DestinationSource(void)
{
	return SetDestination("Source");
}

int DestinationMonoscopic(void)
{
	return SetDestination("Monoscopic");
}

int DestinationColorCode3D(void)
{
	return SetDestination("ColorCode3D");
}

int DestinationAuto3D(void)
{
	return SetDestination("Auto3D");
}

int DestinationCheckerBoard3D(void)
{
	return SetDestination("CheckerBoard3D");
}

int SourceLeftFirst(void)
{
	s_leftFirst = 1;
	Report("SourceLeftFirst");
	return 1;
}

int SourceRightFirst(void)
{
	s_leftFirst = 0;
	Report("SourceRightFirst");
	return 1;
}

int SetStereoWindow(int value)
{
	s_stereoWindow = value;
	fprintf(stderr, "ColorCode3DFilter: SetStereoWindow %d\n", value);
	fflush(stderr);
	return 1;
}

int SetDynamicWindow(unsigned int value)
{
	s_dynamicWindow = value;
	fprintf(stderr, "ColorCode3DFilter: SetDynamicWindow %u\n", value);
	fflush(stderr);
	return 1;
}

int SetGamma(float value)
{
	s_gamma = value;
	fprintf(stderr, "ColorCode3DFilter: SetGamma %.2f\n", value);
	fflush(stderr);
	return 1;
}

void Auto3DBorder(int border)
{
	s_border = border;
	fprintf(stderr, "ColorCode3DFilter: Auto3DBorder %d\n", border);
	fflush(stderr);
}
