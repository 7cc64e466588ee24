#!/usr/bin/env python3
"""Rewrites build/left-out.txt: builds Game.csproj and leaves out each file that has an error, until the
rest compiles (only first-commit files and the game's missing classes beside them in Game/ are left out;
an error elsewhere stops it). Lines whose reason does not start with 'does not compile' are kept as they are.
  python3 build/left-out.py            rewrite the list
  python3 build/left-out.py --errors   only build every file and write build/errors.txt (a summary of
                                       the missing types and members, most used first)"""
import collections, os, re, subprocess, sys, tempfile

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
LIST = os.path.join(ROOT, 'build', 'left-out.txt')
ERR = re.compile(r'^(/[^(]+)\((\d+),\d+\): error (CS\d+): (.*?) \[', re.M)

def build(left_out_file=None, all_files=False):
    cmd = ['dotnet', 'build', os.path.join(ROOT, 'Game', 'Game.csproj'), '-nologo', '-v:q', '-clp:NoSummary',
           '-p:WarningLevel=0']
    if all_files:
        cmd.append('-p:ALL_FILES=1')
    if left_out_file:
        cmd.append('-p:LeftOutFile=' + left_out_file)
    out = subprocess.run(cmd, capture_output=True, text=True).stdout
    errors = collections.defaultdict(list)
    for path, line, code, msg in ERR.findall(out):
        errors[os.path.relpath(path, ROOT)].append((int(line), code, msg))
    if not errors and ' error ' in out:
        sys.exit('build failed outside the game files:\n' + out[-3000:])
    return errors

def summary(errors):
    types, members = collections.Counter(), collections.Counter()
    for errs in errors.values():
        for _, code, msg in errs:
            m = re.search(r"name '([^']+)' could not be found|'([^']+)' does not exist in the namespace '([^']+)'", msg)
            if code in ('CS0246', 'CS0103') and m and m.group(1):
                types[m.group(1)] += 1
            elif code == 'CS0234' and m and m.group(2):
                types[m.group(3) + '.' + m.group(2)] += 1
            m = re.search(r"'([^']+)' does not contain a definition for '([^']+)'", msg)
            if m:
                members[m.group(1) + '.' + m.group(2)] += 1
    with open(os.path.join(ROOT, 'build', 'errors.txt'), 'w') as f:
        f.write('# missing names (CS0246/CS0103/CS0234), uses\n')
        f.writelines(f'{n}\t{k}\n' for k, n in types.most_common())
        f.write('\n# missing members (CS0117/CS1061), uses\n')
        f.writelines(f'{n}\t{k}\n' for k, n in members.most_common())
        f.write('\n# every error\n')
        for path in sorted(errors):
            f.writelines(f'{path}({l}): {c}: {m}\n' for l, c, m in errors[path])

def main():
    if '--errors' in sys.argv:
        summary(build(all_files=True))
        return
    kept = {}
    for line in open(LIST):
        path, _, reason = line.partition('#')
        if path.strip() and not reason.strip().startswith('does not compile'):
            kept[path.strip()] = reason.strip()
    git = lambda *a: subprocess.run(['git', '-C', ROOT, *a], capture_output=True, text=True).stdout
    first = git('rev-list', '--max-parents=0', 'HEAD').split()[-1]
    # A first-commit file renamed since (a piece named by what it holds, a file moved) counts under its
    # present path: the renames are followed commit by commit, oldest first.
    present = {p for p in git('ls-tree', '-r', '--name-only', first).splitlines() if p.endswith('.cs')}
    for line in git('log', '--reverse', '-M', '--diff-filter=R', '--name-status', '--format=',
                    first + '..HEAD').splitlines():
        if line.startswith('R'):
            _, old, new = line.split('\t')
            if old in present:
                present.remove(old)
                present.add(new)
    first_files = sorted(present)
    # The game's own missing classes (the other files in Game/) may wait, like the first commit's files, on
    # files still left out.
    files = first_files + sorted(p for p in git('ls-files', 'Game').splitlines()
                                 if p.endswith('.cs') and p not in present)
    out = dict((p, '# ' + r) for p, r in kept.items())
    with tempfile.NamedTemporaryFile('w', suffix='.txt', delete=False) as tmp:
        name = tmp.name
    while True:
        with open(name, 'w') as f:
            f.writelines(p + '\n' for p in out)
        errors = build(name)
        if not errors:
            break
        for path, errs in errors.items():
            if path in out:
                continue
            if path not in files:
                sys.exit(f'errors in a file that is not the first commit\'s: {path}: {errs[:3]}')
            l, c, m = errs[0]
            out[path] = f'# does not compile: {c} {m}'[:220]
        print(f'{len(out)} left out', file=sys.stderr)
    with open(LIST, 'w') as f:
        f.writelines(f'{p}  {out[p]}\n' for p in files if p in out)
    print(f'compiled {len([p for p in first_files if p not in out])} of {len(first_files)} first-commit files')

main()
