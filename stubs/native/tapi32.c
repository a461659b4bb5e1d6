/* Stand-in for the host system's tapi32.dll: the one entry point TreNotes
   imports to dial a phone link. There is no telephony here, so it does
   nothing and answers 0. */

int tapiRequestMakeCallW(const void *destAddress, const void *appName, const void *calledParty, const void *comment) { return 0; }
