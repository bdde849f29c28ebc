/* Stand-in for the Windows CE shell library aygshell: there is no CE shell to hide here. */
int SHFullScreen(void *hwnd, unsigned int state) { return 1; }
