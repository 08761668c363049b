# Builds every part into bin/ (with the engine stand-in and the data files in bin/App_Data) and runs the tests under Mono.
# MONO_IOMAP=all lets Mono open the program's Windows-style (backslash) paths.
#   make test   build everything and run the tests
#   make run    start the program under Xvfb
SHELL := /bin/bash
.SHELLFLAGS := -eo pipefail -c
NUGET := $(or $(NUGET_PACKAGES),$(shell dotnet nuget locals global-packages --list | sed "s/^global-packages: //"))
# The runner runs from bin/ in the test process itself, so that the program folder (App_Data, native libraries) is bin/.
XUNIT := $(NUGET)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

.PHONY: build test run

build:
	dotnet build Tordalio.sln -nologo -v q
	gcc -shared -fPIC -O2 -o bin/libGalriRio.so stubs/GalriRio/galririo.c -lm
	mkdir -p bin/App_Data/images/limits
	rm -f bin/App_Data/tordalio.db bin/App_Data/tornevan.db
	sqlite3 bin/App_Data/tordalio.db < Tordalio/App_Data/tordalio.sql
	sqlite3 bin/App_Data/tornevan.db < TORDALIO.TORNEVAN.TechnicalDataBuilder/App_Data/tornevan.sql
	cp Tordalio/App_Data/LimitEditor.style bin/App_Data/images/limits/
	mcs -nologo -out:bin/images.exe Tordalio/App_Data/images.cs -r:bin/GalreVel.dll -r:Mono.Data.Sqlite.dll -r:System.Data.dll -r:System.Drawing.dll
	mono bin/images.exe bin/App_Data/tordalio.db bin/App_Data/images

test: build
	cp $(dir $(XUNIT))* bin/
	MONO_IOMAP=all xvfb-run -a mono bin/xunit.console.exe bin/Tests.dll -noshadow -noappdomain | tee bin/test-output.txt
	@sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/echo "xunit: $$((\1-\2-\3-\4)) passed, $$((\2+\3)) failed, \4 skipped"/p' bin/test-output.txt | bash

run: build
	MONO_IOMAP=all xvfb-run -a mono bin/WinSoftware.exe
