\readme.txt
\docs\guide\start.txt
