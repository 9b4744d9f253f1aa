-- A small shop for the server stand-in. Passwords are kept as md5() hashes, the same hash as CommonFun.mEncrypt.
INSERT INTO dlqyb (ID, MC, SJID, YB) VALUES
 (1, '浙江省', 0, ''), (11, '杭州市', 1, ''), (111, '西湖区', 11, '310013'), (112, '上城区', 11, '310002'),
 (12, '宁波市', 1, ''), (121, '海曙区', 12, '315000'),
 (2, '江苏省', 0, ''), (21, '南京市', 2, ''), (211, '玄武区', 21, '210018'), (212, '鼓楼区', 21, '210009');

INSERT INTO splbb (ID, SPLBMC, BZ, PLSX, ZJ_IMG) VALUES
 (1, '白酒', '高度与低度白酒', 1, 'images/category/baijiu.png'),
 (2, '葡萄酒', '红酒与白葡萄酒', 2, 'images/category/wine.png'),
 (3, '啤酒', '瓶装与罐装啤酒', 3, 'images/category/beer.png');

INSERT INTO cxsplbb (ID, SPLBMC, BZ, PLSX, ZJ_IMG) VALUES
 (1, '热销精品', '卖得最多的', 1, 'images/series/hot.png'),
 (2, '新品上市', '本月新品', 2, 'images/series/new.png'),
 (3, '特价促销', '限时特价', 3, 'images/series/sale.png');

-- clb: the find screen's attributes of a category (SPLBBID) grouped by PARENTID/TITLE, and the hot search words (PARENTID 20)
INSERT INTO clb (ID, SHOWNAME, PARENTID, SPLBBID, TITLE, PX) VALUES
 (101, '浓香型', 10, 1, '香型', 1), (102, '酱香型', 10, 1, '香型', 2),
 (111, '高度', 11, 1, '度数', 3), (112, '中低度', 11, 1, '度数', 4),
 (201, '干红', 21, 2, '类型', 5), (202, '干白', 21, 2, '类型', 6),
 (301, '瓶装', 31, 3, '包装', 7), (302, '整箱', 31, 3, '包装', 8),
 (401, '白酒', 20, 0, '热门搜索', 9), (402, '干红', 20, 0, '热门搜索', 10), (403, '啤酒', 20, 0, '热门搜索', 11);
-- which attributes each product has
INSERT INTO spclb (SPID, CLBID) VALUES (1, 101), (1, 111), (2, 101), (2, 112), (3, 101), (3, 112), (8, 102), (8, 111),
 (4, 201), (5, 202), (6, 302), (7, 302);

INSERT INTO ppb (ID, PPMC) VALUES (1, '华远'), (2, '江南春'), (3, '西湖');

INSERT INTO spb (ID, SPBH, SPMC, MCJX, SCJ, CXJ, JZL, CD, JC, SL, JJD, GG, CXSPLBBID, CPSM, SPLBBID, URL, PRICE, PRICE1, PRICE2, PRICE3, PRICE4, PPID, BAR, XL) VALUES
 (1, 'SP0001', '华远陈酿白酒 500ml', '华远陈酿', 168, 128, '500ml', '浙江杭州', '52度', 120, '52', '500ml', 1, '纯粮酿造，窖藏五年', 1, 'images/product/1.png', 128, 118, 110, 105, 100, 1, 1, 320),
 (2, 'SP0002', '江南春黄金白酒 500ml', '江南春黄金', 258, 228, '500ml', '江苏南京', '45度', 80, '45', '500ml', 1, '绵柔浓香', 1, 'images/product/2.png', 228, 215, 205, 198, 190, 2, 2, 210),
 (3, 'SP0003', '华远小酒 125ml', '华远小酒', 29, 25, '125ml', '浙江杭州', '42度', 500, '42', '125ml', 2, '口袋装', 1, 'images/product/3.png', 25, 23, 22, 21, 20, 1, 0, 90),
 (4, 'SP0004', '西湖干红葡萄酒 750ml', '西湖干红', 198, 158, '750ml', '浙江杭州', '12度', 60, '12', '750ml', 3, '赤霞珠干红', 2, 'images/product/4.png', 158, 150, 142, 136, 130, 3, 3, 150),
 (5, 'SP0005', '江南春干白葡萄酒 750ml', '江南春干白', 168, 138, '750ml', '江苏南京', '11度', 40, '11', '750ml', 2, '霞多丽干白', 2, 'images/product/5.png', 138, 130, 125, 120, 115, 2, 0, 60),
 (6, 'SP0006', '华远精酿啤酒 330ml*24', '华远精酿', 120, 99, '330ml*24', '浙江宁波', '5度', 200, '5', '330ml*24', 3, '整箱装', 3, 'images/product/6.png', 99, 95, 92, 90, 88, 1, 0, 400),
 (7, 'SP0007', '西湖纯生啤酒 500ml*12', '西湖纯生', 72, 66, '500ml*12', '浙江杭州', '4度', 300, '4', '500ml*12', 1, '整箱装', 3, 'images/product/7.png', 66, 63, 60, 58, 56, 3, 0, 280),
 (8, 'SP0008', '华远珍藏白酒 1000ml', '华远珍藏', 598, 538, '1000ml', '浙江杭州', '53度', 20, '53', '1000ml', 2, '十年珍藏', 1, 'images/product/8.png', 538, 520, 505, 495, 480, 1, 0, 35);

INSERT INTO kcb (SPID, AREAID, SL) VALUES
 (1, 111, 50), (2, 111, 30), (3, 111, 200), (4, 111, 12), (5, 111, 0), (6, 111, 40), (7, 111, 60), (8, 111, 5),
 (1, 211, 10), (4, 211, 8), (6, 211, 20);

INSERT INTO hdb (SPID, REMARK) VALUES (1, '满两瓶送酒杯一只'), (4, '买二赠一'), (6, '整箱包邮');

INSERT INTO spzs (SPID, JG1, JGZD1, JG2, JGZD2, JG3, JGZD3, JG4, JGZD4, PX) VALUES
 (1, '128.00', '+2.00', '118.00', '+1.50', '110.00', '0.00', '105.00', '-1.00', 1),
 (2, '228.00', '-3.00', '215.00', '-2.00', '205.00', '-1.00', '198.00', '0.00', 2),
 (4, '158.00', '+5.00', '150.00', '+4.00', '142.00', '+2.00', '136.00', '+1.00', 3),
 (6, '99.00', '0.00', '95.00', '0.00', '92.00', '-0.50', '90.00', '-0.50', 4);

INSERT INTO sytpb (LX, TPLJ, LJDZ, AREAID, TPSM, SHOWINDEX) VALUES
 ('0', 'images/banner/1.png', '1', '', '新春特惠', 1),
 ('0', 'images/banner/2.png', '4', '', '干红节', 2),
 ('0', 'images/banner/3.png', '', '211', '南京专享', 3);
INSERT INTO sytpb2 (TPLJ, SHOWINDEX) VALUES ('images/button/1.png', 1), ('images/button/2.png', 2), ('images/button/3.png', 3), ('images/button/4.png', 4);

INSERT INTO hyb (ID, DLZH, DLMM, XM, SJH, DZYX, XB, ZHZJ, AREAID, GSMC, PHOTO1) VALUES
 (1, '13800000001', md5('123456'), '张三', '13800000001', 'zhangsan@example.com', '男', 12.5, '111', '张三酒行', 'upload/1/license.png'),
 (2, '13800000002', md5('123456'), '李四', '13800000002', 'lisi@example.com', '女', 0, '', '', ''),
 (3, '13800000003', md5('654321'), '王五', '13800000003', 'wangwu@example.com', '男', 0, '211', '', '');

-- Zhejiang has a salesman for the whole province, Jiangsu only for 玄武区 (鼓楼区 is not open yet)
INSERT INTO ywyb (ID, MC, LXR, DH) VALUES (1, '华远浙江经销部', '陈经理', '0571-88880001'), (2, '华远南京经销部', '刘经理', '025-66660002');
INSERT INTO ywyqyb (AREAID, YWYID) VALUES (1, 1), (211, 2);

INSERT INTO jhmb (JHM) VALUES ('HY000001'), ('HY000002'), ('ABCD1234');

INSERT INTO sphgb (SPBID, HYBID, JG, SL, HJJE) VALUES (3, 1, 25, 2, 50);

INSERT INTO ddb (ID, DDBH, HYBID, ZT, HJJE, ZFFS, SHR, XXDZ) VALUES
 (1, 'DD20240001', 1, 0, 128, '1', '张三', '杭州市西湖区文三路1号'),
 (2, 'DD20240002', 1, 1, 316, '2', '张三', '杭州市西湖区文三路1号'),
 (3, 'DD20240003', 1, 2, 99, '1', '张三', '杭州市西湖区文三路1号'),
 (4, 'DD20240004', 1, 4, 66, '1', '张三', '杭州市西湖区文三路1号');
INSERT INTO ddmxb (DDID, SPBID, JG, SL) VALUES (1, 1, 128, 1), (2, 4, 158, 2), (3, 6, 99, 1), (4, 7, 66, 1);

INSERT INTO hyxxb (HYID, BT, NR, YDZT) VALUES (1, '欢迎', '欢迎使用华远酒e批', 0), (1, '发货通知', '您的订单DD20240002已备货', 0);

INSERT INTO wdgzb (HYBID, GZLB, SPBID, GZJG) VALUES (1, '0', 2, '228.00');
INSERT INTO shdzb (HYID, SHRDH, SHRDQ, SHRDZ, SHRMC, SHRYB, DLQY1, DLQY2, DLQY3, SYCS, MR) VALUES
 (1, '13800000001', '浙江省杭州市西湖区', '文三路1号', '张三', '310013', '1', '11', '111', 3, 1);
UPDATE ddb SET SHRDH = '13800000001', YB = '310013' WHERE HYBID = 1;
-- sub-categories shown beside their category on the find tab
INSERT INTO splbb (ID, SPLBMC, BZ, PLSX, ZJ_IMG, SJID) VALUES
 (11, '浓香白酒', '', 11, 'images/category/11.png', 1), (12, '酱香白酒', '', 12, 'images/category/12.png', 1),
 (21, '红葡萄酒', '', 21, 'images/category/21.png', 2), (22, '白葡萄酒', '', 22, 'images/category/22.png', 2),
 (31, '瓶装啤酒', '', 31, 'images/category/31.png', 3), (32, '整箱啤酒', '', 32, 'images/category/32.png', 3);
-- the shop's customer service, one unread answer to 13800000001; 13800000001 manages a dealer that serves 13800000003
INSERT INTO kfb (KFZH, KFM, JXSID) VALUES ('kf001', '华远客服', 0);
INSERT INTO kfxxb (HYID, KFZH, SJBS, XXNR, FSFX, YDZT) VALUES (1, 'kf001', 'kf001_1', '您好，订单DD20240002明天发货', '1', '0');
INSERT INTO jxsb (ID, MC, HYID) VALUES (1, '张三酒行', 1);
INSERT INTO jxshyb (JXSID, HYID) VALUES (1, 3);
-- four more products, so that the home list takes two pages of ten
INSERT INTO spb (ID, SPBH, SPMC, MCJX, SCJ, CXJ, JZL, CD, JC, SL, JJD, GG, CXSPLBBID, CPSM, SPLBBID, URL, PRICE, PRICE1, PRICE2, PRICE3, PRICE4, PPID, XL) VALUES
 (9, 'SP0009', '华远二锅头 500ml', '华远二锅头', 22, 18, '500ml', '浙江杭州', '56度', 300, '56', '500ml', 1, '清香纯正', 1, 'images/product/9.png', 18, 17, 16, 15, 14, 1, 260),
 (10, 'SP0010', '华远桃红葡萄酒 750ml', '华远桃红', 128, 108, '750ml', '浙江杭州', '12度', 50, '12', '750ml', 2, '桃红起泡', 2, 'images/product/10.png', 108, 102, 98, 95, 92, 1, 45),
 (11, 'SP0011', '江南春黑啤 500ml*12', '江南春黑啤', 96, 86, '500ml*12', '江苏南京', '6度', 120, '6', '500ml*12', 2, '整箱装', 3, 'images/product/11.png', 86, 82, 80, 78, 76, 2, 75),
 (12, 'SP0012', '西湖白啤 330ml*24', '西湖白啤', 108, 92, '330ml*24', '浙江杭州', '5度', 150, '5', '330ml*24', 3, '整箱装', 3, 'images/product/12.png', 92, 88, 85, 83, 80, 3, 130);
INSERT INTO kcb (SPID, AREAID, SL) VALUES (9, 111, 80), (10, 111, 10), (11, 111, 30), (12, 111, 25);
-- browse, search, product details:
-- comments: three on 华远陈酿 (good, middling, anonymous and poor), one on 西湖干红
INSERT INTO spplb (SPID, HYBID, NM, PLLR, PF, CJSJ) VALUES
 (1, 1, '0', '口感醇厚，回味悠长', 5, '2024-03-01 10:00:00'),
 (1, 3, '0', '包装一般，酒还可以', 3, '2024-03-05 09:30:00'),
 (1, 3, '1', '物流太慢', 1, '2024-03-08 16:20:00'),
 (4, 1, '0', '果香浓郁', 5, '2024-03-02 11:00:00');
-- the pages of About, the register agreement and the support info
INSERT INTO wbzsb (JM, NR) VALUES
 ('pssm', '<p>杭州市区订单当天发货，浙江省内次日送达，其他地区三天内送达。</p><p><img src="/kindeditor/attached/image/pssm.jpg" /></p>'),
 ('shfw', '<p>收货七日内，酒品未开封可退换。</p>'),
 ('zffs', '<p>支持微信支付、银联支付、货到付款与银行转账。</p>'),
 ('fpsm', '<p>订单可开增值税普通发票，随货寄出。</p>'),
 ('fwxy', '<p>用户注册协议：注册即表示同意华远酒e批的服务条款。</p>'),
 ('jfsy', '<p>积分使用：每消费一元得一积分，积分可抵现金。</p>'),
 ('sczcsm', '<p>市场支持说明：经销商可申请促销品与陈列费用。</p>');
-- bar codes: 华远陈酿 has prices at eleven shops (two pages of ten), 西湖干红 at two
INSERT INTO txmb (TXM, SPMC, TPLJ, SPDS, SPGG, CJ) VALUES
 ('6901234567892', '华远陈酿白酒', 'images/product/1.png', '52度', '500ml', '杭州华远酒业有限公司'),
 ('6909876543217', '西湖干红葡萄酒', 'images/product/4.png', '12度', '750ml', '杭州西湖酒庄');
INSERT INTO txmjgb (TXM, LY, JG) VALUES
 ('6901234567892', '参考价', 168), ('6901234567892', '京东自营', 129), ('6901234567892', '天猫', 131.5),
 ('6901234567892', '苏宁易购', 133), ('6901234567892', '1号店', 135), ('6901234567892', '酒仙网', 126),
 ('6901234567892', '沃尔玛', 139), ('6901234567892', '家乐福', 138), ('6901234567892', '华远直营店', 128),
 ('6901234567892', '永辉超市', 140), ('6901234567892', '麦德龙', 142),
 ('6909876543217', '京东', 155), ('6909876543217', '也买酒', 149);
-- questions: 13800000001 has one answered and not yet read, and one waiting
INSERT INTO askb (HYID, ASKTIME, ASKITEM1, ASKITEM2, ASKITEM3, ASKITEM4, ASKITEM5, REPLYTIME, REPLYCONTENT, REPLYED) VALUES
 (1, '2024-03-01 09:30:00', '酱香白酒', '华远', '53度', '500ml', '整箱', '2024-03-02 10:00:00', '华远珍藏白酒 1000ml 已上架，可在找酒中查看', 1),
 (1, '2024-03-05 14:20:00', '干红', '西湖', '12度', '750ml', '', '', '', 0);
-- and ten of 2023, answered and read, so that the list takes two pages of ten
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10)
INSERT INTO askb (HYID, ASKTIME, ASKITEM1, ASKITEM2, REPLYTIME, REPLYCONTENT, REPLYED, REPLYREADED)
SELECT 1, printf('2023-%02d-01 10:00:00', i), printf('啤酒%d号', i), '西湖', printf('2023-%02d-02 10:00:00', i), '已上架', 1, 1 FROM n;
-- member news: twelve articles (two pages of ten), the newest first; the last one deleted
INSERT INTO hyzxb (ID, BT, BTTP, BTNR, NR, SJ, WYDZXD, TPDZXD, SCBZ) VALUES
 (1, '白酒市场春节回顾', 'images/hyzx/1.png', '春节期间白酒动销平稳，中高端增长明显', '<p>春节期间白酒动销平稳，中高端增长明显。</p><p><img src="/kindeditor/attached/image/hyzx1.jpg" /></p>', '2024-01-15 09:00:00', 'http://news.example/hyzx/1.html', 'http://news.example/hyzx/1.png', 0),
 (2, '葡萄酒进口数据解读', 'images/hyzx/2.png', '一季度进口葡萄酒量价齐跌', '<p>一季度进口葡萄酒量价齐跌。</p><p><img src="/kindeditor/attached/image/hyzx2.jpg" /></p>', '2024-01-29 09:00:00', 'http://news.example/hyzx/2.html', 'http://news.example/hyzx/2.png', 0),
 (3, '啤酒旺季备货指南', 'images/hyzx/3.png', '五月起啤酒进入旺季，提前备货', '<p>五月起啤酒进入旺季，提前备货。</p><p><img src="/kindeditor/attached/image/hyzx3.jpg" /></p>', '2024-02-12 09:00:00', 'http://news.example/hyzx/3.html', 'http://news.example/hyzx/3.png', 0),
 (4, '酱香白酒热度不减', 'images/hyzx/4.png', '酱香型白酒占比继续提升', '<p>酱香型白酒占比继续提升。</p><p><img src="/kindeditor/attached/image/hyzx4.jpg" /></p>', '2024-02-26 09:00:00', 'http://news.example/hyzx/4.html', 'http://news.example/hyzx/4.png', 0),
 (5, '小酒市场新机会', 'images/hyzx/5.png', '125ml小酒受年轻人欢迎', '<p>125ml小酒受年轻人欢迎。</p><p><img src="/kindeditor/attached/image/hyzx5.jpg" /></p>', '2024-03-11 09:00:00', 'http://news.example/hyzx/5.html', 'http://news.example/hyzx/5.png', 0),
 (6, '经销商库存管理', 'images/hyzx/6.png', '合理库存，减少资金占用', '<p>合理库存，减少资金占用。</p><p><img src="/kindeditor/attached/image/hyzx6.jpg" /></p>', '2024-03-25 09:00:00', 'http://news.example/hyzx/6.html', 'http://news.example/hyzx/6.png', 0),
 (7, '精酿啤酒走进社区', 'images/hyzx/7.png', '社区精酿店数量翻番', '<p>社区精酿店数量翻番。</p><p><img src="/kindeditor/attached/image/hyzx7.jpg" /></p>', '2024-04-08 09:00:00', 'http://news.example/hyzx/7.html', 'http://news.example/hyzx/7.png', 0),
 (8, '干红配餐小知识', 'images/hyzx/8.png', '红肉配干红，海鲜配干白', '<p>红肉配干红，海鲜配干白。</p><p><img src="/kindeditor/attached/image/hyzx8.jpg" /></p>', '2024-04-22 09:00:00', 'http://news.example/hyzx/8.html', 'http://news.example/hyzx/8.png', 0),
 (9, '白酒电商渠道观察', 'images/hyzx/9.png', '线上渠道价格趋于透明', '<p>线上渠道价格趋于透明。</p><p><img src="/kindeditor/attached/image/hyzx9.jpg" /></p>', '2024-05-06 09:00:00', 'http://news.example/hyzx/9.html', 'http://news.example/hyzx/9.png', 0),
 (10, '中秋礼盒预售开启', 'images/hyzx/10.png', '礼盒装白酒预售火热', '<p>礼盒装白酒预售火热。</p><p><img src="/kindeditor/attached/image/hyzx10.jpg" /></p>', '2024-05-20 09:00:00', 'http://news.example/hyzx/10.html', 'http://news.example/hyzx/10.png', 0),
 (11, '华远酒业新品发布', 'images/hyzx/11.png', '华远珍藏十年上市', '<p>华远珍藏十年上市。</p><p><img src="/kindeditor/attached/image/hyzx11.jpg" /></p>', '2024-06-03 09:00:00', 'http://news.example/hyzx/11.html', 'http://news.example/hyzx/11.png', 0),
 (12, '酒类流通新规解读', 'images/hyzx/12.png', '新规要求酒类流通可追溯', '<p>新规要求酒类流通可追溯。</p><p><img src="/kindeditor/attached/image/hyzx12.jpg" /></p>', '2024-06-17 09:00:00', 'http://news.example/hyzx/12.html', 'http://news.example/hyzx/12.png', 0),
 (13, '已撤下的资讯', '', '不再显示', '<p>不再显示</p>', '2024-12-01 09:00:00', '', '', 1);
-- my support: four steps; 西湖干红 and 华远精酿 earn cumulative integral, 西湖纯生 10 a case
INSERT INTO sczcjtb (QSJE, JSJE, FLBL) VALUES (0, 50000, 0.01), (50000, 100000, 0.02), (100000, 300000, 0.03), (300000, 1000000, 0.05);
UPDATE spb SET SCZC = '1' WHERE ID IN (4, 6);
UPDATE spb SET SCZC = '2', JF = 10, JFSM = '每箱积10分' WHERE ID = 7;

-- my orders: the order to pay has a second line; a received order already commented and a cancelled one; deliveries
INSERT INTO ddmxb (DDID, SPBID, JG, SL) VALUES (1, 3, 25, 2);
UPDATE ddb SET HJJE = 178 WHERE ID = 1;
INSERT INTO ddb (ID, DDBH, HYBID, ZT, HJJE, ZFFS, SHR, SHRDH, YB, XXDZ, SFPJ) VALUES
 (5, 'DD20240005', 1, 4, 228, '1', '张三', '13800000001', '310013', '杭州市西湖区文三路1号', 1),
 (6, 'DD20240006', 1, 5, 18, '1', '张三', '13800000001', '310013', '杭州市西湖区文三路1号', 0);
INSERT INTO ddmxb (DDID, SPBID, JG, SL) VALUES (5, 2, 228, 1), (6, 9, 18, 1);
-- the categories' series (白酒 0, 葡萄酒 1, 啤酒 2); the series screen's price ranges (PARENTID 1), sizes (2) and degrees (3)
UPDATE splbb SET LB = CASE WHEN ID IN (2, 21, 22) THEN 1 WHEN ID IN (3, 31, 32) THEN 2 ELSE 0 END;
INSERT INTO clb (ID, SHOWNAME, PARENTID, TITLE, PX) VALUES
 (501, '0~100', 1, '价格', 21), (502, '100~300', 1, '价格', 22), (503, '300~1000', 1, '价格', 23),
 (511, '500ml', 2, '规格', 24), (512, '750ml', 2, '规格', 25), (521, '52', 3, '度数', 26), (522, '12', 3, '度数', 27);
-- each product sits in a sub-category (浓香 11, 酱香 12, 红 21, 白 22, 整箱啤酒 32); a category takes in its sub-categories' products
UPDATE spb SET SPLBBID = CASE WHEN ID IN (1, 2, 3, 9) THEN 11 WHEN ID = 8 THEN 12 WHEN ID IN (4, 10) THEN 21 WHEN ID = 5 THEN 22 ELSE 32 END;
INSERT INTO spplb (DDID, SPID, HYBID, NM, PLLR, PF, CJSJ) VALUES (5, 2, 1, '0', '送货很快', 5, '2024-03-10 12:00:00');
UPDATE ddb SET WLGS = '中国邮政EMS', WLBH = 'EA123456789CN' WHERE ID = 3;
UPDATE ddb SET WLGS = '商家配送' WHERE ID IN (4, 5);
-- five more cancelled orders, so that all the orders take two pages of ten
INSERT INTO ddb (ID, DDBH, HYBID, ZT, HJJE, SHR, SHRDH, YB, XXDZ)
  SELECT ID + 6, printf('DD2024%04d', ID + 6), 1, 5, 18, SHR, SHRDH, YB, XXDZ FROM ddb WHERE ID BETWEEN 1 AND 5;
INSERT INTO ddmxb (DDID, SPBID, JG, SL) SELECT ID, 9, 18, 1 FROM ddb WHERE ID BETWEEN 7 AND 11;
-- cart, order and pay: the shops to pick an order up at
INSERT INTO mdb (ID, MC, DH, DZ, JD, WD) VALUES (1, '华远西湖门店', '0571-88881111', '杭州市西湖区文三路8号', 120.13, 30.28),
 (2, '华远滨江门店', '0571-88882222', '杭州市滨江区江南大道9号', 120.21, 30.21);
-- the dealer 张三酒行 (managed by 13800000001) also serves 赵六; their sign-ins, clicks and follows; this month 王五's
-- received order and 赵六's order to send; three received orders settled in two settlements (January to confirm, December paid)
UPDATE jxsb SET YJBL = 0.05, TCBL = 0.02 WHERE ID = 1;
INSERT INTO hyb (ID, DLZH, DLMM, XM, SJH, DZYX, XB, AREAID, PHOTO1) VALUES (14, '13800000014', md5('123456'), '赵六', '13800000014', 'zhaoliu@example.com', '男', '111', 'upload/14/license.png');
INSERT INTO jxshyb (JXSID, HYID) VALUES (1, 14);
INSERT INTO hybdl (HYID, LX) VALUES ('3', 0), ('3', 0), ('3', 0), ('14', 0);
INSERT INTO hybdjsp (HYID, SPID) VALUES ('3', 1), ('3', 4), ('14', 6);
INSERT INTO wdgzb (HYBID, GZLB, SPBID, GZJG) VALUES (3, '0', 4, '158.00');
INSERT INTO ddb (ID, DDBH, HYBID, ZT, HJJE, ZFFS, SHR, SHRDH, YB, XXDZ, CJSJ) VALUES
 (101, 'DD20240101', 3, 4, 256, '1', '王五', '13800000003', '210018', '南京市玄武区中山路8号', datetime('now','localtime')),
 (102, 'DD20240102', 14, 1, 158, '1', '赵六', '13800000014', '310013', '杭州市西湖区文三路9号', datetime('now','localtime')),
 (103, 'DD20240103', 14, 4, 198, '1', '赵六', '13800000014', '310013', '杭州市西湖区文三路9号', '2024-01-10 10:00:00'),
 (104, 'DD20240104', 14, 4, 198, '1', '赵六', '13800000014', '310013', '杭州市西湖区文三路9号', '2024-01-20 15:00:00'),
 (105, 'DD20240105', 3, 4, 228, '1', '王五', '13800000003', '210018', '南京市玄武区中山路8号', '2023-12-15 09:00:00');
INSERT INTO ddmxb (DDID, SPBID, JG, SL) VALUES (101, 1, 128, 2), (102, 4, 158, 1), (103, 6, 99, 2), (104, 7, 66, 3), (105, 2, 228, 1);
INSERT INTO jsdb (ID, JSDH, JXSID, PAREAID, CAREAID, AREAID, BTIME, ETIME, ZFBSXF, WXSXF, YLSXF, ZT) VALUES
 (1, 'JSD20240101', 1, '1', '11', '111', '2024-01-01', '2024-01-31', 1.19, 0, 0, 1),
 (2, 'JSD20231201', 1, '1', '11', '111', '2023-12-01', '2023-12-31', 0, 0, 1.37, 3);
INSERT INTO jsdmxb (JSDID, DDID, QRSHSJ) VALUES (1, 103, '2024-01-12 09:00:00'), (1, 104, '2024-01-22 11:30:00'), (2, 105, '2023-12-18 16:00:00');
-- two activities in the zone (a third one withdrawn)
INSERT INTO hdzqb (ID, MC, HDTP, HDMS, PX, SCBZ) VALUES
 (1, '春季白酒节', 'images/activity/1.png', '<p>华远白酒满两瓶送酒杯</p>', 1, 0),
 (2, '干红品鉴会', 'images/activity/2.png', '<p>西湖干红买二赠一</p>', 2, 0),
 (3, '冬季啤酒节', 'images/activity/3.png', '<p>已结束</p>', 3, 1);
-- chat: 13800000001's read history with the shop's service, longer than a page of ten; the unread answer stays the last
INSERT INTO kfxxb (HYID, KFZH, SJBS, XXNR, FSFX, YDZT, XXSJ) VALUES
 (1, 'kf001', '1_1', '你好，请问华远陈酿有货吗', '0', '1', '2024-03-01 09:00:00'),
 (1, 'kf001', 'kf001_2', '您好，有货，500ml装', '1', '1', '2024-03-01 09:01:00'),
 (1, 'kf001', '1_3', '整箱怎么卖', '0', '1', '2024-03-01 09:02:00'),
 (1, 'kf001', 'kf001_4', '整箱六瓶，按会员价计', '1', '1', '2024-03-01 09:03:00'),
 (1, 'kf001', '1_5', '能送到西湖区吗', '0', '1', '2024-03-01 09:04:00'),
 (1, 'kf001', 'kf001_6', '可以，次日送达', '1', '1', '2024-03-01 09:05:00'),
 (1, 'kf001', '1_7', '好的，我下单了', '0', '1', '2024-03-01 09:06:00'),
 (1, 'kf001', 'kf001_8', '收到，订单DD20240002', '1', '1', '2024-03-01 09:07:00'),
 (1, 'kf001', '1_9', '什么时候发货', '0', '1', '2024-03-02 10:00:00'),
 (1, 'kf001', 'kf001_10', '正在备货', '1', '1', '2024-03-02 10:01:00'),
 (1, 'kf001', '1_11', '谢谢', '0', '1', '2024-03-02 10:02:00'),
 (1, 'kf001', '1_12', '请发货后告诉我', '0', '1', '2024-03-02 10:03:00');
UPDATE kfxxb SET ID = (SELECT max(ID) + 1 FROM kfxxb) WHERE SJBS = 'kf001_1';
-- upgrade: the package of the app's own version (AndroidManifest versionCode 1)
INSERT INTO appbb (BBH, URL, DATA) VALUES (1, 'http://203.0.113.50:3339/alsavex/alsavex_1.apk', X'504B0506000000000000000000000000000000000000');
-- 孙七 (13800000015): more than a page each of orders to send (DD20250001-10), sent orders (DD20250011-20) and followed
-- products, and a received order of two products to comment on (DD20250021)
INSERT INTO hyb (ID, DLZH, DLMM, XM, SJH, DZYX, XB, AREAID, PHOTO1) VALUES (15, '13800000015', md5('123456'), '孙七', '13800000015', 'sunqi@example.com', '男', '111', 'upload/15/license.png');
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 21)
INSERT INTO ddb (ID, DDBH, HYBID, ZT, HJJE, SHR, SHRDH, YB, XXDZ)
  SELECT 200 + i, printf('DD2025%04d', i), 15, CASE WHEN i <= 10 THEN 1 WHEN i <= 20 THEN 2 ELSE 4 END, CASE WHEN i <= 20 THEN 18 ELSE 43 END, '孙七', '13800000015', '310013', '杭州市西湖区文三路10号' FROM n;
INSERT INTO ddmxb (DDID, SPBID, JG, SL) SELECT ID, 9, 18, 1 FROM ddb WHERE HYBID = 15;
INSERT INTO ddmxb (DDID, SPBID, JG, SL) VALUES (221, 3, 25, 1);
INSERT INTO wdgzb (HYBID, GZLB, SPBID, GZJG) SELECT 15, '0', ID, printf('%.2f', CXJ) FROM spb WHERE ID <= 10;
