#!/bin/sh
# Stand-in help viewer, since no CHM viewer exists under Mono/Linux. Help.ShowHelp starts the
# program named by MONO_HELP_VIEWER with the help file; this reports that file and exits. If
# HELPVIEWER_LOG names a file, the line is also appended there so a test can see it.
echo "helpviewer stand-in: $*"
[ -z "$HELPVIEWER_LOG" ] || echo "$*" >> "$HELPVIEWER_LOG"
