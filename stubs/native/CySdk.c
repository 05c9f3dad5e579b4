/*
 * Stand-in for the vendor's native SDK (built as the library CySdk): the C
 * functions that the wrapper imports by DllImport (CyBaseNativeMethods of the
 * Cy.h classes, NativeMethods of the image library, the flat CyXxx_Method
 * functions of the camera library). The SDK itself cannot be had;
 * these do the work its callers rely on. XML is handed on to libxml2.
 */
#include <errno.h>
#include <pthread.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <libxml/parser.h>
#include <libxml/tree.h>

/* TordeZoResult codes */
enum
{
  CY_OK = 0,
  CY_CANNOT_OPEN_FILE = 6,
  CY_CORRUPTED_FILE = 9,
  CY_FILE_ERROR = 16,
  CY_NO_AVAILABLE_DATA = 20,
  CY_NOT_FOUND = 25
};

/* Memory: the SDK's operator new and delete. */
void* new(uint32_t aSize)
{
  return calloc(1, aSize);
}

void delete(void* aPtr)
{
  free(aPtr);
}

/* Bounded copy: a source that does not fit leaves the destination empty. */
int32_t strcpy_s(char* aDst, uint32_t aSize, const char* aSrc)
{
  if (aDst == NULL || aSize == 0)
    return EINVAL;
  if (aSrc == NULL)
  {
    aDst[0] = 0;
    return EINVAL;
  }
  size_t length = strnlen(aSrc, aSize);
  if (length == aSize)
  {
    aDst[0] = 0;
    return ERANGE;
  }
  memcpy(aDst, aSrc, length + 1);
  return 0;
}

/* Handles: objects whose room in the caller's memory is 4 bytes keep their
 * state here; handle 0 is none. */
static pthread_mutex_t sLock = PTHREAD_MUTEX_INITIALIZER;
static void** sSlots;
static uint32_t sSlotCount;

static uint32_t SlotAdd(void* aItem)
{
  pthread_mutex_lock(&sLock);
  uint32_t i = 0;
  while (i < sSlotCount && sSlots[i] != NULL)
    i++;
  if (i == sSlotCount)
    sSlots = realloc(sSlots, ++sSlotCount * sizeof(void*));
  sSlots[i] = aItem;
  pthread_mutex_unlock(&sLock);
  return i + 1;
}

static void* SlotGet(uint32_t aHandle)
{
  pthread_mutex_lock(&sLock);
  void* item = aHandle == 0 ? NULL : sSlots[aHandle - 1];
  pthread_mutex_unlock(&sLock);
  return item;
}

static void* SlotTake(uint32_t aHandle)
{
  pthread_mutex_lock(&sLock);
  void* item = aHandle == 0 ? NULL : sSlots[aHandle - 1];
  if (item != NULL)
    sSlots[aHandle - 1] = NULL;
  pthread_mutex_unlock(&sLock);
  return item;
}

/* CyString: 4 bytes, a handle to its text. */
typedef struct CyString
{
  uint32_t mHandle;
} CyString;

CyString* CyStringConstruct(CyString* aString, const char* aText)
{
  aString->mHandle = SlotAdd(strdup(aText != NULL ? aText : ""));
  return aString;
}

void CyStringDestruct(CyString* aString)
{
  free(SlotTake(aString->mHandle));
  aString->mHandle = 0;
}

const char* CyStringGetText(const CyString* aString)
{
  const char* text = SlotGet(aString->mHandle);
  return text != NULL ? text : "";
}

/* CyErrorInfo: message, result, source file, source line, system code (524 bytes). */
typedef struct CyErrorInfo
{
  char mMessage[256];
  uint32_t mResult;
  char mSourceFile[256];
  uint32_t mSourceLine;
  uint32_t mSystemCode;
} CyErrorInfo;

CyErrorInfo* CyErrorInfoConstruct(CyErrorInfo* aInfo)
{
  memset(aInfo, 0, sizeof(CyErrorInfo));
  return aInfo;
}

/* CyResultEvent (20 bytes): its reset mode and state. */
typedef struct CyResultEvent
{
  bool mManualReset;
  bool mSignaled;
} CyResultEvent;

CyResultEvent* CyResultEventConstruct(CyResultEvent* aEvent, bool aManualReset, bool aSignaled)
{
  aEvent->mManualReset = aManualReset;
  aEvent->mSignaled = aSignaled;
  return aEvent;
}

/* CyXMLDocument (16 bytes): a file name and the document read from it. */
typedef struct CyXMLDocument
{
  char* mFileName;
  xmlDocPtr mDocument;
} CyXMLDocument;

CyXMLDocument* CyXMLDocumentConstruct(CyXMLDocument* aDocument, const CyString* aFileName)
{
  aDocument->mFileName = strdup(CyStringGetText(aFileName));
  aDocument->mDocument = NULL;
  return aDocument;
}

void CyXMLDocumentDestruct(CyXMLDocument* aDocument)
{
  if (aDocument->mDocument != NULL)
    xmlFreeDoc(aDocument->mDocument);
  free(aDocument->mFileName);
  aDocument->mDocument = NULL;
  aDocument->mFileName = NULL;
}

uint32_t CyXMLDocumentParse(CyXMLDocument* aDocument)
{
  if (access(aDocument->mFileName, R_OK) != 0)
    return CY_CANNOT_OPEN_FILE;
  xmlDocPtr document = xmlReadFile(aDocument->mFileName, NULL, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
  if (document == NULL)
    return CY_CORRUPTED_FILE;
  if (aDocument->mDocument != NULL)
    xmlFreeDoc(aDocument->mDocument);
  aDocument->mDocument = document;
  return CY_OK;
}

uint32_t CyXMLDocumentWrite(CyXMLDocument* aDocument)
{
  if (aDocument->mDocument == NULL)
    return CY_NO_AVAILABLE_DATA;
  return xmlSaveFile(aDocument->mFileName, aDocument->mDocument) < 0 ? CY_FILE_ERROR : CY_OK;
}

/* The pixel-type catalogue: one row for each TordeZoPixelTypeID. The colour
 * space and the packed, normalized, interlaced and planar flags are those of the
 * ID; the depth is the significant bits of one channel. */
enum
{
  GRAY = 0x10000,
  RGB = 0x20000,
  COLOUR_SPACE = 0x70000,
  NORMALIZED = 0x100000,
  INTERLACED = 0x200000,
  PACKED = 0x400000,
  PLANAR = 0x800000,
  DUAL_LINES = 0x10000000
};

typedef struct CyPixelType
{
  int64_t mID;
  const char* mName;
  uint32_t mDepth;
  int64_t mOutput;
  bool mBayer;
} CyPixelType;

static const CyPixelType sPixelTypes[] =
{
  { GRAY + 1, "Grayscale8", 8, 0, false },
  { GRAY + 2, "Grayscale10", 10, 0, false },
  { GRAY + 3, "Grayscale12", 12, 0, false },
  { GRAY + 4, "Grayscale14", 14, 0, false },
  { GRAY + 5, "Grayscale16", 16, 0, false },
  { GRAY + 6, "Grayscale8_DualQuadMultiplexed", 8, DUAL_LINES, false },
  { GRAY + 7, "Grayscale10_DualQuadMultiplexed", 10, DUAL_LINES, false },
  { GRAY + 0x400, "Grayscale4", 4, 0, false },
  { RGB + 1, "RGB16", 5, 0, false }, /* 5-6-5 */
  { RGB + 2, "RGB24", 8, 0, false },
  { RGB + 3, "RGB32", 8, 0, false },
  { RGB + 4, "RGB48", 16, 0, false },
  { RGB + 5, "RGB64", 16, 0, false },
  { RGB + 6, "BGR24", 8, 0, false },
  { RGB + 7, "BGR32", 8, 0, false },
  { RGB + 8, "RGB48_10Bits", 10, 0, false },
  { RGB + 9, "RGB64_10Bits", 10, 0, false },
  { RGB + 10, "RGB8_3", 8, 0, false },
  { RGB + 11, "RGB8_4", 8, 0, false },
  { RGB + 12, "RGB48_12Bits", 12, 0, false },
  { RGB + 13, "RGB64_12Bits", 12, 0, false },
  { RGB + 0x10, "BayerRGB8", 8, 0, true },
  { RGB + 0x11, "BayerRGB10", 10, 0, true },
  { RGB + 0x12, "BayerRGB12", 12, 0, true },
  { RGB + 0x16, "BayerRGB14", 14, 0, true },
  { PACKED + GRAY + 8, "Grayscale10_Packed_GEV", 10, 0, false },
  { PACKED + GRAY + 9, "Grayscale12_Packed_GEV", 12, 0, false },
};

static bool HasFlag(const CyPixelType* aType, int64_t aFlag)
{
  return (aType->mID & aFlag) != 0;
}

static bool Matches(const CyPixelType* aType, uint32_t aDepth, int64_t aColour, bool aNormalized, bool aPacked, bool aInterlaced, bool aPlanar, int64_t aOutput, bool aBayerPattern)
{
  return aType->mDepth == aDepth && (aType->mID & COLOUR_SPACE) == aColour
      && HasFlag(aType, NORMALIZED) == aNormalized && HasFlag(aType, PACKED) == aPacked
      && HasFlag(aType, INTERLACED) == aInterlaced && HasFlag(aType, PLANAR) == aPlanar
      && aType->mOutput == aOutput && aType->mBayer == aBayerPattern;
}

#define PIXEL_TYPES (sizeof(sPixelTypes) / sizeof(sPixelTypes[0]))

const CyPixelType* CreatePixelType(uint32_t aDepth, int64_t aColour, bool aNormalized, bool aPacked, bool aInterlaced, bool aPlanar, int64_t aOutput, bool aBayerPattern, uint32_t aIndex)
{
  for (size_t i = 0; i < PIXEL_TYPES; i++)
    if (Matches(&sPixelTypes[i], aDepth, aColour, aNormalized, aPacked, aInterlaced, aPlanar, aOutput, aBayerPattern) && aIndex-- == 0)
      return &sPixelTypes[i];
  return NULL;
}

uint32_t CountPixelTypes(uint32_t aDepth, int64_t aColour, bool aNormalized, bool aPacked, bool aInterlaced, bool aPlanar, int64_t aOutput, bool aBayerPattern)
{
  uint32_t count = 0;
  for (size_t i = 0; i < PIXEL_TYPES; i++)
    count += Matches(&sPixelTypes[i], aDepth, aColour, aNormalized, aPacked, aInterlaced, aPlanar, aOutput, aBayerPattern);
  return count;
}

/* CyCameraLimits (152 bytes): the ranges fill the first 148; the last 4 hold
 * the handle of its list of supported pixel types. */
typedef struct CyPixelTypeInfo
{
  const CyPixelType* mType;
  uint8_t mTaps;
} CyPixelTypeInfo;

typedef struct CyPixelTypeList
{
  uint32_t mCount;
  CyPixelTypeInfo* mItems;
} CyPixelTypeList;

#define LIMITS_RANGES 148
#define LIMITS_LIST(aLimits) (*(uint32_t*)((char*)(aLimits) + LIMITS_RANGES))

void* CNetAlloc(uint32_t aSize)
{
  return calloc(1, aSize);
}

void CNetFree(void* aPtr)
{
  free(aPtr);
}

static CyPixelTypeList* PixelTypes(const void* aLimits)
{
  return SlotGet(LIMITS_LIST(aLimits));
}

void* CyCameraLimits_Construct(void* aLimits)
{
  memset(aLimits, 0, LIMITS_RANGES);
  LIMITS_LIST(aLimits) = SlotAdd(calloc(1, sizeof(CyPixelTypeList)));
  return aLimits;
}

void CyCameraLimits_Destruct(void* aLimits)
{
  CyPixelTypeList* list = SlotTake(LIMITS_LIST(aLimits));
  free(list->mItems);
  free(list);
  LIMITS_LIST(aLimits) = 0;
}

void CyCameraLimits_Assign(void* aDst, const void* aSrc)
{
  if (aDst == aSrc)
    return;
  CyPixelTypeList* dst = PixelTypes(aDst);
  const CyPixelTypeList* src = PixelTypes(aSrc);
  memcpy(aDst, aSrc, LIMITS_RANGES);
  dst->mItems = realloc(dst->mItems, (src->mCount + 1) * sizeof(CyPixelTypeInfo));
  memcpy(dst->mItems, src->mItems, src->mCount * sizeof(CyPixelTypeInfo));
  dst->mCount = src->mCount;
}

/* A pixel type that the catalogue does not hold is not added. */
void CyCameraLimits_AddPixelTypeInfo(void* aLimits, int64_t aColourSpace, uint32_t aDepth, uint8_t aTaps, bool aBayerRGB)
{
  const CyPixelType* type = CreatePixelType(aDepth, aColourSpace, false, false, false, false, 0, aBayerRGB, 0);
  if (type == NULL)
    return;
  CyPixelTypeList* list = PixelTypes(aLimits);
  list->mItems = realloc(list->mItems, (list->mCount + 1) * sizeof(CyPixelTypeInfo));
  list->mItems[list->mCount].mType = type;
  list->mItems[list->mCount++].mTaps = aTaps;
}

void ClearPixelTypeInfo(void* aLimits)
{
  PixelTypes(aLimits)->mCount = 0;
}

uint32_t GetPixelTypeInfoTypeCount(void* aLimits)
{
  return PixelTypes(aLimits)->mCount;
}

static const CyPixelTypeInfo* PixelTypeInfo(void* aLimits, uint32_t aIndex)
{
  const CyPixelTypeList* list = PixelTypes(aLimits);
  return aIndex < list->mCount ? &list->mItems[aIndex] : NULL;
}

const char* GetPixelTypeInfoTypeName(void* aLimits, uint32_t aIndex)
{
  const CyPixelTypeInfo* info = PixelTypeInfo(aLimits, aIndex);
  return info != NULL ? info->mType->mName : NULL;
}

int64_t GetPixelTypeInfoTypeID(void* aLimits, uint32_t aIndex)
{
  const CyPixelTypeInfo* info = PixelTypeInfo(aLimits, aIndex);
  return info != NULL ? info->mType->mID : 0;
}

uint8_t GetPixelTypeInfoTypeTaps(void* aLimits, uint32_t aIndex)
{
  const CyPixelTypeInfo* info = PixelTypeInfo(aLimits, aIndex);
  return info != NULL ? info->mTaps : 0;
}

/* Widens text to the caller's UTF-16 characters, in a buffer of the thread's. */
const uint16_t* ToCharPtr_nowrap(const char* aText)
{
  static __thread uint16_t sText[64];
  size_t i = 0;
  for (; aText != NULL && aText[i] != 0 && i < 63; i++)
    sText[i] = (unsigned char)aText[i];
  sText[i] = 0;
  return sText;
}

/* CyCameraRegistry: the camera descriptions that the SDK knows. Selecting one
 * opens no dialog. */
static const uint8_t sCameras[][2] = { { 1, 0 }, { 1, 1 }, { 2, 0 } };

typedef struct CyCameraRegistry
{
  uint32_t mSelected;
} CyCameraRegistry;

CyCameraRegistry* CyCameraRegistry_Construct(void)
{
  return calloc(1, sizeof(CyCameraRegistry));
}

uint32_t CyCameraRegistry_GetCameraID(uint8_t aModuleID, uint8_t aSubModuleID)
{
  return (uint32_t)aModuleID << 8 | aSubModuleID;
}

uint32_t CyCameraRegistry_CountCameras(CyCameraRegistry* aRegistry)
{
  return sizeof(sCameras) / sizeof(sCameras[0]);
}

uint32_t CyCameraRegistry_SelectCamera(CyCameraRegistry* aRegistry, intptr_t aParent, uint32_t aCameraIndex)
{
  if (aCameraIndex >= CyCameraRegistry_CountCameras(aRegistry))
    return CY_NOT_FOUND;
  aRegistry->mSelected = CyCameraRegistry_GetCameraID(sCameras[aCameraIndex][0], sCameras[aCameraIndex][1]);
  return CY_OK;
}

/* CyGrabber: the frame grabber, with its own set of extensions. */
typedef struct CyGrabberExtension
{
  uint32_t mID;
} CyGrabberExtension;

static const uint32_t sGrabberExtensions[] = { 0x000 /* CameraLink */, 0x001 /* Metadata */, 0x020 /* ImageSettings */ };
#define GRABBER_EXTENSIONS (sizeof(sGrabberExtensions) / sizeof(sGrabberExtensions[0]))

typedef struct CyGrabber
{
  CyGrabberExtension mExtensions[GRABBER_EXTENSIONS];
} CyGrabber;

CyGrabber* CyGrabber_Construct(void)
{
  CyGrabber* grabber = calloc(1, sizeof(CyGrabber));
  for (size_t i = 0; i < GRABBER_EXTENSIONS; i++)
    grabber->mExtensions[i].mID = sGrabberExtensions[i];
  return grabber;
}

CyGrabberExtension* CyGrabber_GetExtension(CyGrabber* aGrabber, uint32_t aExtensionID)
{
  for (size_t i = 0; i < GRABBER_EXTENSIONS; i++)
    if (aGrabber->mExtensions[i].mID == aExtensionID)
      return &aGrabber->mExtensions[i];
  return NULL;
}

uint32_t CyGrabber_GetExtensionCountByType(CyGrabber* aGrabber, uint32_t aTypeExtensionID)
{
  uint32_t count = 0;
  for (size_t i = 0; i < GRABBER_EXTENSIONS; i++)
    count += aGrabber->mExtensions[i].mID == aTypeExtensionID;
  return count;
}

bool CyGrabber_HasExtension(CyGrabber* aGrabber, uint32_t aExtensionID)
{
  return CyGrabber_GetExtension(aGrabber, aExtensionID) != NULL;
}

/* CyImageBuffer: the size of the images that it holds. */
typedef struct CyImageBuffer
{
  uint32_t mSizeX;
  uint32_t mSizeY;
} CyImageBuffer;

CyImageBuffer* CyImageBuffer_Construct(uint32_t aSizeX, uint32_t aSizeY)
{
  CyImageBuffer* buffer = calloc(1, sizeof(CyImageBuffer));
  buffer->mSizeX = aSizeX;
  buffer->mSizeY = aSizeY;
  return buffer;
}

uint32_t CyImageBuffer_GetSizeX(CyImageBuffer* aBuffer)
{
  return aBuffer->mSizeX;
}

uint32_t CyImageBuffer_GetSizeY(CyImageBuffer* aBuffer)
{
  return aBuffer->mSizeY;
}
