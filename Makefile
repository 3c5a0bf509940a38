# Builds the player, its stand-ins and its tests into one output folder, bin/, with Debian's Mono
# (xbuild) and gcc. The player looks for its engines and ffmpeg.exe beside itself, so both are placed
# in bin/ and the player and the tests run there.
BIN = bin
XBUILD = xbuild /nologo /verbosity:quiet /p:Configuration=Release
CC = gcc
CFLAGS = -shared -fPIC -O2
NATIVE = $(BIN)/libkernel32.so $(BIN)/libuser32.so $(BIN)/ColorCode3DFilter.dll \
	$(BIN)/engine_VLC.dll $(BIN)/engine_GPL-Mpeg2.dll

.PHONY: all managed test run clean

all: managed $(NATIVE) $(BIN)/ffmpeg.exe

managed:
	$(XBUILD) src/TordeTor/TordeTor.csproj
	$(XBUILD) tests/TordeTor.Tests.csproj

$(BIN):
	mkdir -p $(BIN)

$(BIN)/libkernel32.so: stubs/kernel32.c | $(BIN)
	$(CC) $(CFLAGS) -o $@ $< -ldl

$(BIN)/libuser32.so: stubs/user32.c | $(BIN)
	$(CC) $(CFLAGS) -o $@ $<

$(BIN)/ColorCode3DFilter.dll: stubs/ColorCode3DFilter.c | $(BIN)
	$(CC) $(CFLAGS) -o $@ $<

$(BIN)/engine_VLC.dll: stubs/engine.c | $(BIN)
	$(CC) $(CFLAGS) -DENGINE_NAME='"VLC"' -DFILE_ENGINE -o $@ $< -lm

$(BIN)/engine_GPL-Mpeg2.dll: stubs/engine.c | $(BIN)
	$(CC) $(CFLAGS) -DENGINE_NAME='"GPL-Mpeg2"' -DDVD_ENGINE -o $@ $< -lm

$(BIN)/ffmpeg.exe: | $(BIN)
	ln -sf "$$(command -v ffmpeg)" $@

# HOME points at a new temporary folder, so the registry, the user settings and
# MovieSettings.xml of whoever runs the tests stay untouched. The player runs ffmpeg.exe from
# beside the executable, which under the tests is the runner, so nunit-console is started from a
# link in bin/.
test: all
	ln -sf /usr/lib/nunit/nunit-console.exe /usr/lib/nunit/nunit-console.exe.config $(BIN)/
	cd $(BIN) && rm -f TestResult.xml && HOME="$$(mktemp -d)" MONO_IOMAP=all \
		xvfb-run -a cli nunit-console.exe -nologo -noshadow -labels TordeTor.Tests.dll -xml=TestResult.xml; \
	test -f TestResult.xml || { echo "no test result"; exit 1; }; \
	r=$$(grep -o '<test-results [^>]*>' TestResult.xml); \
	n() { echo "$$r" | sed -n "s/.* $$1=\"\([0-9]*\)\".*/\1/p"; }; \
	failed=$$(( $$(n errors) + $$(n failures) )); \
	echo "$$(( $$(n total) - failed - $$(n inconclusive) )) passed, $$failed failed"; \
	test $$failed -eq 0

run: all
	cd $(BIN) && MONO_IOMAP=all mono TordeTor.exe

clean:
	rm -rf $(BIN) obj src/*/obj stubs/*/obj tests/obj
