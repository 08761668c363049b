# Builds every part into bin/ (with the engine stand-in and the data files) and runs the tests under Mono.
#   make test   build everything and run the tests
#   make run    start the program under Xvfb
SHELL := /bin/bash
.SHELLFLAGS := -eo pipefail -c
NUGET := $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)
# The runner runs from bin/ in the test process itself, so that the program folder (App_Data, native libraries) is bin/.
XUNIT := $(NUGET)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

.PHONY: build test run

build:
	dotnet build Tordalio.sln -nologo -v q
	gcc -shared -fPIC -O2 -o bin/libGalriRio.so stubs/GalriRio/galririo.c -lm

test: build
	cp $(dir $(XUNIT))* bin/
	xvfb-run -a mono bin/xunit.console.exe bin/Tests.dll -noshadow -noappdomain | tee bin/test-output.txt
	@sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/echo "xunit: $$((\1-\2-\3-\4)) passed, $$((\2+\3)) failed, \4 skipped"/p' bin/test-output.txt | bash

run: build
	xvfb-run -a mono bin/WinSoftware.exe
