text/test/hello.txt|1|6|hello
|