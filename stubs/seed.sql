-- Stand-in for the maker's database rows: plug-in 1, the sample plug-in ZENVAREX_CameraManager served as 1.dll.
-- Its buttons make LoadPlugIns build a new tab, a new bar on that tab and a new button on an existing bar.
DELETE FROM PlugInMainButtons;
DELETE FROM PlugInFiles;
DELETE FROM PlugIns;
INSERT INTO PlugIns (ID) VALUES (1);
INSERT INTO PlugInFiles (PlugInID, FileName, FileDisplayName, Version, FileWebPath) VALUES
  (1, '1.dll', 'Camera Manager', '1.0', 'http://www.zenbenex.example/media/PlugIns/1/1.dll');
INSERT INTO PlugInMainButtons (PlugInID, PanelName, PanelText, BarName, BarText, ButtonName, ButtonText,
    ClickOperationType, AssemblyName, ObjectName, MethodName) VALUES
  (1, 'rpCamera', 'Kamera', 'rbCameras', 'Kameralar', 'btnCameraList', 'Kamera Listesi',
    'OpenForm', 'ZENVAREX_CameraManager', 'ZENVAREX_CameraManager.CameraList', 'OpenForm'),
  (1, 'rpCamera', 'Kamera', 'rbTools', 'Araçlar', 'btnScan', 'Kamera Tara',
    'RunMethod', 'ZENVAREX_CameraManager', 'ZENVAREX_CameraManager.CameraScan', 'Scan'),
  (1, 'rpCamera', 'Kamera', 'rbCameras', 'Kameralar', 'btnCameraList2', 'Yeni Liste',
    'OpenForm', 'ZENVAREX_CameraManager', 'ZENVAREX_CameraManager.CameraList', 'OpenForm');
