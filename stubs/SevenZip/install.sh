#!/bin/sh
# Puts the 7-Zip stand-in (7zG, beside this script) where the program looks for C:\Program Files\7-Zip\7zG.exe under
# Mono, after `dotnet build JuLIStage.sln`. Mono's Process.Start drops the drive letter and turns the '\' round, so it
# runs /Program Files/7-Zip/7zG.exe (written as root, like the packages); File.Exists takes the whole path as one
# file name in the working folder, which is the program's folder when start-main.sh runs it and the test assembly's
# folder in the tests: a link of that name stands in each.
set -e
cd "$(dirname "$0")/../.."
install -D stubs/SevenZip/7zG "/Program Files/7-Zip/7zG.exe"
for dir in JuLIStage/bin/Debug/net48 tests/bin/Debug/net48; do
  ln -sf "/Program Files/7-Zip/7zG.exe" "$dir/C:\\Program Files\\7-Zip\\7zG.exe"
done
