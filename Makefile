REFERENCES = -r:System.Windows.Forms.dll -r:build/Torrimex.NCS.dll

all: build/Torrimex.NCS.dll build/ncsclient.dll build/NCSHost.exe

build/Torrimex.NCS.dll: $(shell find src -name '*.cs')
	mkdir -p build
	mcs -target:library -d:TRACE -r:System.Windows.Forms.dll -out:$@ $^

build/ncsclient.dll: stubs/ncsclient.c
	mkdir -p build
	gcc -shared -fPIC -o $@ $<

build/NCSHost.exe: example/NCSHost.cs build/Torrimex.NCS.dll
	mcs $(REFERENCES) -out:$@ $<
	cp example/NCSHost.exe.config build/

build/Tests.dll: test/*.cs build/Torrimex.NCS.dll
	mcs -target:library -pkg:nunit $(REFERENCES) -out:$@ test/*.cs

test: all build/Tests.dll
	xvfb-run -a nunit-console -nologo -noresult build/Tests.dll

.PHONY: all test
