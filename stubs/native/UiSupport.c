/* Stand-in for UiSupport.dll, the native trial/licence library that
   003_UiSupportNet's OneWayWrapper calls. It always refuses: the trial is
   reported as expired, every set-up, register, remove and set call fails and
   every read answers empty or 0. No key, setting, date or file changes that. */

int AppStatus(const char *appPassword) { return -1; }
int AppRegister(const char *appPassword, const char *serialPassword, const char *serialNumber) { return 0; }
unsigned int AppRemove(const char *appPassword) { return 0; }
unsigned int AppSetupTrial(const char *appPassword, int nDays) { return 0; }
unsigned int SetEncrypted(const char *appPassword, const char *strName, const char *strToEncrypt) { return 0; }
unsigned int DelEncrypted(const char *appPassword, const char *strName) { return 0; }
unsigned int GetSerialInfo(const char *serialNumber, const char *serialPassword, int *regOptions,
	int *serialExpire, int *serialExpireDay, int *serialExpireMonth, int *serialExpireYear,
	int *regExpire, int *regExpireDay, int *regExpireMonth, int *regExpireYear) { return 0; }
int GetTimesRun(const char *appPassword) { return 0; }
int IncTimesRun(const char *appPassword) { return 0; }
int SetTimesRun(const char *appPassword, int numWrite) { return 0; }

/* The wrapper marshals these strings back and frees them, so each is a new
   empty string from the allocator the runtime frees with. */
#include <stdlib.h>
static char *EmptyString(void) { return calloc(1, 1); }
char *GetEncrypted(const char *appPassword, const char *strName) { return EmptyString(); }
char *DLLVersion(void) { return EmptyString(); }
