/* Stand-in for the native NCS client ncsclient.dll: starts once at a time, loops DataIn back. */
typedef void (*DataCallbackProc)(void *data, int length);

static int _Started;
static DataCallbackProc _DataCallback;

int Start(void)
{
	if (_Started)
		return 0;
	_Started = 1;
	return 1;
}

void Stop(void)
{
	_Started = 0;
}

void RegisterDataCallback(DataCallbackProc dataCallback)
{
	_DataCallback = dataCallback;
}

void DataIn(unsigned char *data, int length)
{
	if (_Started && _DataCallback)
		_DataCallback(data, length);
}
