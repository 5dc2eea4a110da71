<!-- Stand-in ad page of the maker's server. -->
<html><body style="margin:0;font-family:sans-serif;background:#fd8"><p>ZENVAREX MEDIA</p></body></html>
