# Builds everything (the C stand-ins too, through the projects) and runs the tests under Mono.
PACKAGES := $(shell dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
XUNIT := $(PACKAGES)xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

test:
	dotnet build PelvoVik.slnx
	xvfb-run -a mono $(XUNIT) tests/bin/Debug/net48/Tests.dll -noshadow -xml tests/bin/results.xml
	@sed -n 's/.*<assembly .* passed="\([0-9]*\)" failed="\([0-9]*\)".*/\1 passed, \2 failed/p' tests/bin/results.xml

example:
	dotnet build NetOceanDirect/example/Example.csproj
	cd NetOceanDirect/example/bin/Debug/net48 && mono Example.exe

# The program starts from the folder that holds "Element Libraries".
run:
	dotnet build PelvoVik/PelvoVik.csproj
	cd PelvoVik && mono bin/Debug/net48/PelvoVik.exe

.PHONY: test example run
