/* Plain stand-in for Windows' user32.dll, which src/BririBex/RALREVANWindowframeMController.cs imports.
   There are no native windows here: FindWindow finds none and returns 0. */
void *FindWindow(const char *className, const char *windowName) { return 0; }
